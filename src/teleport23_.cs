using UnityEngine;
/// <summary>
/// Has empty methods, so attaching it changes nothing at runtime.
/// </summary>
public class teleport23é : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{
	}
}
