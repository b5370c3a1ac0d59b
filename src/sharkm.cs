/*
 * Swings a hinge motor between speeds 500 and -500, reversing past 80 degrees and below -10.
 * Entering a Player-tagged trigger sets attached after 5 seconds.
 */
using UnityEngine;
public class sharkm : MonoBehaviour
{

private	HingeJoint2D j;
	private JointMotor2D m;
	public SpringJoint2D  spring;
private bool bite = true;
private bool first = true;
public 	bool attached = false;
	// Use this for initialization
	void Start () {
		j = GetComponent<HingeJoint2D> ();
		spring = GetComponent<SpringJoint2D> ();
		// JointMotor2D is a struct, so m is a copy and each change is written back to j.motor.
		m = j.motor;
	}
	private 	void OnTriggerEnter2D(Collider2D other){
	if( 	other.tag.Equals("Player")){
			bite = true;
			if(attached == false)
			Invoke ("attach", 5);
		}
		
	}
	void attach(){
		attached = true;
	}
	void FixedUpdate () {
	
		if (bite==true) {
		if (first) {
		first = false;
						m.motorSpeed = 500;
						j.motor = m;
					}
		  if (j.jointAngle > 80) {

				m.motorSpeed = -500;
				j.motor = m;
				
			}
			if (j.jointAngle < -10) {

				m.motorSpeed = 500;
				j.motor = m;
				
			}
		
		}
	}
}
