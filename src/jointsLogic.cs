/*
 * Sends breakSpring to the hover object whenever a joint on this object breaks.
 */
using UnityEngine;

public class jointsLogic : MonoBehaviour {

    public GameObject hover;
	void OnJointBreak2D(Joint2D j)
    {
        hover.SendMessage("breakSpring");
    }
}
