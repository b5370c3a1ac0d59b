/*
 * Enables this object's BoxCollider2D whenever any collider enters its trigger.
 */
using UnityEngine;

public class triggerbihavior : MonoBehaviour {

private BoxCollider2D coll;

	// Use this for initialization
	void Start () {
	coll = GetComponent<BoxCollider2D>();
	}
	
	void OnTriggerEnter2D () {
	coll.enabled = true;
	}
}
