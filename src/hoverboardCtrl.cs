/*
 * Drives a 2D board by setting the motor speed of a wheel joint from flags that the public input
 * methods set, and applies jump impulses. The input methods set the accelerate and direction flags
 * and a jump direction. FixedUpdate eases speed toward maxSpeed or zero and writes it to the
 * motor. When joints break, a counter goes down and the board can be marked dead, which blocks
 * acceleration, turning and jumping.
 */
using UnityEngine;

public class hoverboardCtrl : MonoBehaviour {

	public WheelJoint2D wheel;
	public float maxSpeed = 1000f;
	public float jumpForce = 100f;

	private float speed;
	private bool accelerate;
	private bool forward;
	private bool turnLeft;
	private bool turnRight;
	private Rigidbody2D body;
	private CircleCollider2D wheelCollider;
	private Vector2 jumpDirection;
	private int joints;
	private bool dead;

	void Start()
	{
		body = GetComponent<Rigidbody2D> ();
		wheelCollider = GetComponentInChildren<CircleCollider2D> ();
		jumpDirection = Vector2.up;
		// Counts the AnchoredJoint2D components at start; each break decrements this count.
		joints = gameObject.GetComponents<AnchoredJoint2D> ().Length;
	}

	void OnJointBreak2D(Joint2D j)
	{
		joints--;
		if (joints <= 1) {
			dead = true;
		}
		// If the broken joint was connected to a body tagged "wheel", rotation is unfrozen and
		// every remaining joint gets zero break force and torque.
		if (j.connectedBody.CompareTag ("wheel")) {
			body.freezeRotation = false;
			foreach (AnchoredJoint2D a in GetComponents<AnchoredJoint2D>()) {
				a.breakForce = 0;
				a.breakTorque = 0;
			}
		}
	}

	public void ForwardAccelerate()
	{	if (dead) return;
		accelerate = true;
		forward = true;
		jumpDirection = new Vector2 (0.5f, 0.5f);
	}

	public void Deccelerate()
	{
		accelerate = false;
		jumpDirection = Vector2.up;
	}

	public void BackwardAccelerate()
	{        if (dead) return;
		accelerate = true;
		forward = false;
		jumpDirection = new Vector2 (-0.5f, 0.5f);
	}

	public void TurnLeft()
	{        if (dead) return;
		turnLeft = true;
	}

	public void TurnRight()
	{        if (dead) return;
		turnRight = true;
	}
	public void TurnCancel()
	{
		turnLeft = false;
		turnRight = false;
	}

	public void Jump()
	{        if (dead) return;
		// The mask ~0 covers every layer, so any contact by the wheel collider allows a jump.
		if (wheelCollider.IsTouchingLayers(~0))
			body.AddForce(jumpForce * jumpDirection, ForceMode2D.Impulse);
	}

	void FixedUpdate()
	{
		if (body != null) {
			if (turnLeft) {
			}

			if (turnRight) {
			}

		}

		if (accelerate) {
			// Each step moves speed a fraction deltaTime of the way to maxSpeed, e.g. 0 to 20 with
			// deltaTime 0.02 and maxSpeed 1000; deceleration uses four times that rate.
			speed = Mathf.Lerp (speed, maxSpeed, Time.deltaTime);
		} else {
			speed = Mathf.Lerp (speed, 0, Time.deltaTime * 4);
		}

		speed = Mathf.Clamp (speed, -maxSpeed, maxSpeed);


		if (wheel != null) {
			JointMotor2D motor = wheel.motor;
			// Forward gives a negative motor speed, backward a positive one.
			motor.motorSpeed = (forward ? -1 : 1) * speed;
			wheel.motor = motor;
		}
	}
}
