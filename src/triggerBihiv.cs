/*
 * Any trigger entry zeroes breakForce on this object's SpringJoint2D, when one exists.
 */
using UnityEngine;
public class triggerBihiv : MonoBehaviour
{
	private SpringJoint2D s;
	// Use this for initialization
	void Start () {
		s = GetComponent<SpringJoint2D> ();
	}

	void OnTriggerEnter2D(){
		if(s!=null)
		s.breakForce = 0;
	}
}
