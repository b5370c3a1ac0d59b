/*
 * Disables the BoxCollider2D found from the parent upward whenever anything enters this trigger.
 */
using UnityEngine;

public class trigger2 : MonoBehaviour {

	private BoxCollider2D coll;

	// Use this for initialization
	void Start () {
	coll = transform.parent.GetComponentInParent<BoxCollider2D>();
	}

	void OnTriggerEnter2D(){
	coll.enabled = false;
	}
}
