/*
 * Disables this object's SpringJoint2D when Unity reports that a 2D joint on it broke.
 */
using UnityEngine;

public class springjointslogic : MonoBehaviour
{
	private SpringJoint2D spring;
	// Use this for initialization
	void Start ()
	{
		spring = GetComponent<SpringJoint2D> ();
	}

	void breakSpring()
	{

		spring.enabled = false;
	}

	void OnJointBreak2D(Joint2D j)
	{
		breakSpring ();
	}
}
