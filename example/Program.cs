// Stands in for the engine's host and the scenes: typed lines are button presses (README).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

string V(Vector3 v) => $"({v.x:F2}, {v.y:F2})";

// gameManager's Start runs in the first Frame and loads a scene. Loading clears GameObject.all, so
// the level is built fresh on the first pass of the loop.
new GameObject().AddComponent<gameManager>();
GameObject.Frame();
// The first pass sends an empty name, which matches no method, so it only builds the level and
// prints the starting state. ReadLine returns null at the end of input, which ends the loop.
for (string press = ""; press != null; press = Console.ReadLine()) {
	// The loop works on a snapshot because a handler that loads a scene clears GameObject.all
	// while the loop is still running.
	foreach (GameObject o in GameObject.all.ToList()) o.SendMessage(press);
	// An empty list means a scene was just loaded, so the level is rebuilt as that scene's
	// content.
	if (GameObject.all.Count == 0) Level.Build();
	// 50 fixed steps of 0.02 s simulate one second after each press.
	for (int i = 0; i < 50; i++) GameObject.Frame();
	Console.WriteLine($"scene {SceneManager.GetActiveScene().buildIndex} motor {Level.wheel.motor.motorSpeed:F1} velocity {V(Level.body.velocity)} platform {V(Level.platform.position)} rope end {V(Level.line.GetPosition(1))} shark {V(Level.sharkBody.position)}");
}

// The level's objects as its scene holds them.
public static class Level {
	public static GameObject board;
	public static WheelJoint2D wheel;
	public static Rigidbody2D body;
	public static Transform platform, sharkBody;
	public static LineRenderer line;

	static GameObject At(float x, float y) {
		GameObject o = new GameObject();
		o.transform.position = new Vector3(x, y, 0);
		return o;
	}

	public static void Build() {
		// w is the wheel and part is a second child. Both are parented to the board so that
		// lookups up and down the hierarchy reach them.
		GameObject w = new GameObject { tag = "wheel" }, part = new GameObject();
		board = At(0, 1);
		body = board.AddComponent<Rigidbody2D>();
		body.freezeRotation = true;
		w.transform.parent = part.transform.parent = board.transform;
		w.AddComponent<CircleCollider2D>().touching = true;
		wheel = board.AddComponent<WheelJoint2D>();
		wheel.connectedBody = w.AddComponent<Rigidbody2D>();
		// The board gets two springs, each tied to its own body. The tests break springs[0] and
		// then springs[1], so their order matters.
		board.AddComponent<SpringJoint2D>().connectedBody = body;
		board.AddComponent<SpringJoint2D>().connectedBody = body;
		board.AddComponent<springjointslogic>();
		board.AddComponent<hoverboardCtrl>().wheel = wheel;
		part.AddComponent<jointsLogic>().hover = board;

		GameObject p = At(-4, 2);
		platform = p.transform;
		p.AddComponent<Rigidbody2D>();
		movement m = p.AddComponent<movement>();
		m.pos1 = new Vector2(-4, 2);
		m.pos2 = new Vector2(4, 2);
		m.speed = 0.5f;

		GameObject gate = new GameObject();
		gate.AddComponent<HingeJoint2D>();
		portmotor pm = gate.AddComponent<portmotor>();
		pm.speed = 100;
		pm.delay = 2;

		GameObject r = At(0, 5);
		line = r.AddComponent<LineRenderer>();
		r.AddComponent<rope>().target = board.transform;
		// This collider sits straight above the rope's origin and is what the rope's upward
		// raycast hits.
		At(0, 10).AddComponent<BoxCollider2D>();

		GameObject s = At(20, -3);
		sharkBody = s.transform;
		s.AddComponent<Rigidbody2D>();
		s.AddComponent<HingeJoint2D>();
		s.AddComponent<SpringJoint2D>();
		s.AddComponent<sharkm>();
		s.AddComponent<shark>().target = board.transform;
		FollowPath f = s.AddComponent<FollowPath>();
		// FollowPath starts at index 0, so the shark, which begins at the second point, first
		// heads toward x = 2.
		f.points = new[] { At(2, -3).transform, At(20, -3).transform };
		f.speed = 2;

		GameObject wall = new GameObject(), t = new GameObject();
		wall.AddComponent<BoxCollider2D>();
		t.transform.parent = wall.transform;
		t.AddComponent<trigger2>();
		// AddComponent returns the component, so .gameObject adds the second component to the same
		// new object.
		new GameObject().AddComponent<BoxCollider2D>().gameObject.AddComponent<triggerbihavior>();
		new GameObject().AddComponent<SpringJoint2D>().gameObject.AddComponent<triggerBihiv>();
		new GameObject().AddComponent<nextLevel>();
		new GameObject().AddComponent<reloadLevel>();
	}
}
