/*
 * Moves a Rigidbody2D back and forth between pos1 and pos2 over time, and optionally turns it.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class movement : MonoBehaviour {

    public float speed = 1f;
    public Vector2 pos1;
    public Vector2 pos2;
    public float rotaionSpeed;
    Rigidbody2D b;

	// Use this for initialization
	void Start () {
        b = GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () {
        // PingPong runs from 0 to 1 and back, so each leg takes 1/speed seconds.
        b.MovePosition(Vector2.Lerp(pos1, pos2, Mathf.PingPong(Time.time * speed, 1f)));
        if (rotaionSpeed > 0)
        {
            // The angle grows with time in the negative direction.
            b.MoveRotation(-rotaionSpeed * Time.time);
        }
	}
}
