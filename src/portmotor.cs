/*
 * Reverses the hinge joint's motor direction every delay seconds and reapplies the motor on each
 * physics step.
 */
using UnityEngine;

public class portmotor : MonoBehaviour {

    public float speed;
    public float delay;
    HingeJoint2D j; 
    JointMotor2D m;
    float t;
    float t0;
	// Use this for initialization
	void Start () {
        j = GetComponent<HingeJoint2D>();
        m = j.motor;
        t0 = Time.time;
	}

	void FixedUpdate () {
        t = Time.time - t0;
        if (t > delay)
        {
            t0 = Time.time;
            speed = speed * -1f;
        }
        
        m.motorSpeed = speed;
        // JointMotor2D is a struct, so the changed copy must be assigned back to take effect.
        j.motor = m;
    }
}
