using UnityEngine;

public class FollowPath : MonoBehaviour {

	public Transform[] points;
	public float speed;
	int current;

	// Update is called once per frame; a disabled patrol gets none, and stands still.
	void Update () {
		Vector3 goal = points[current].position;
		transform.position = Vector3.MoveTowards (transform.position, goal, speed * Time.deltaTime);
		if (Vector3.Distance (transform.position, goal) == 0) {
			current = (current + 1) % points.Length;
		}
	}
}
