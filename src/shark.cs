/*
 * Pauses the FollowPath while the target is under 5 units away and sharkm is unattached, and
 * resumes it otherwise; the first close approach starts a give-up timer.
 */
using UnityEngine;

public class shark : MonoBehaviour
{


	private FollowPath path;
	public Transform  target;
	private Rigidbody2D body;
private 	sharkm sharkm;
private bool first = true;
	// Use this for initialization
	void Start () {
		path = GetComponent<FollowPath> ();
		body = GetComponent<Rigidbody2D> ();
		sharkm = GetComponent<sharkm> ();
	}
	
	void FixedUpdate () {
	float dist =	Vector3.Distance (transform.position,target.position);
		if (dist < 5&& sharkm.attached ==false) {
			path.enabled = false;
		if(body.transform.position.y<-1000){
			body.MovePosition( Vector3.MoveTowards(transform.position,target.position,Time.deltaTime*30) );
		}
			if (first) {
				first = false;
				// Runs once: the path resumes after 6 seconds, and attached is set 3 seconds
				// later, which keeps it resumed.
				Invoke ("giveup",6);
			}
		}
		if(dist>5||sharkm.attached==true){
				path.enabled = true;
		}
	}
	void giveup(){
		Invoke ("activeattached", 3);
		path.enabled = true;
	}
	void activeattached(){
		print ("ggggg");
		sharkm.attached = true;
	}
}
