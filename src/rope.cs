using UnityEngine;

public class rope : MonoBehaviour
{
	public  	Transform target;
	LineRenderer laserLineRenderer;
	// Use this for initialization
	void Start ()
	{
		laserLineRenderer = GetComponent<LineRenderer>();
	}
	// Update is called once per frame
	void Update ()
	{
		// Casts along local up; a miss leaves hit.point at zero, so the line ends at the world
		// origin.
		RaycastHit2D hit = Physics2D.Raycast(transform.position, transform.localToWorldMatrix * Vector2.up);
					laserLineRenderer.SetPosition(0, target.position);
		laserLineRenderer.SetPosition(1, hit.point);
	}
}
