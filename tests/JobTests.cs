/*
 * Xunit tests drive the level that Level.Build creates, using GameObject.Frame and direct message
 * sends to check scene loads, the hoverboard controls, joint breaks, moving parts and triggers.
 * Each constructor run loads scene 0, which empties GameObject.all and the Invoke queue, then
 * wipes PlayerPrefs, resets Time.time and builds the level again, so every test starts from the
 * same scene. All of this is static shared state, so the assembly attribute turns off parallel
 * test runs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
	GameObject board;
	SpringJoint2D[] springs;

	public JobTests() {
		SceneManager.LoadScene(0);
		PlayerPrefs.DeleteAll();
		Time.time = 0;
		Level.Build();
		board = Level.board;
		springs = board.GetComponents<SpringJoint2D>();
	}

	/// <summary>
	/// Returns the first component of type T in object creation order. First throws if no object
	/// has one.
	/// </summary>
	static T Find<T>() => GameObject.all.Select(o => o.GetComponent<T>()).First(c => c != null);

	static void Frames(int n) {
		for (int i = 0; i < n; i++) GameObject.Frame();
	}

	[Fact]
	public void Start_loads_the_saved_level_and_answers_each_press() {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Console.SetIn(new StringReader("ForwardAccelerate\nnextlvl\n"));
		// Runs the example program's top-level code on the scripted input. The expected lines are:
		// the load print, the state after the empty first pass, a negative motor after
		// ForwardAccelerate, the ad request print, and the rebuilt scene 2 with its motor back at
		// 0.
		typeof(gameManager).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
		Assert.Matches("^load1\nscene 1 motor 0.0 .*\nscene 1 motor -.*\n.*\nscene 2 motor 0.0 .*\n$", output.ToString());
	}

	[Fact]
	public void Resume_falls_back_to_level_one() {
		board.AddComponent<gameManager>();
		GameObject.Frame();
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void Next_level_shows_an_ad_and_is_resumed_at_the_next_start() {
		// Loading scene 2 first makes nextlvl go from 2 to 3, and the new gameManager must then
		// resume at 3 rather than 1.
		SceneManager.LoadScene(2);
		int ads = AdManager.Instance.interstitials;
		new GameObject().AddComponent<nextLevel>().nextlvl();
		Assert.Equal(ads + 1, AdManager.Instance.interstitials);
		Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
		new GameObject().AddComponent<gameManager>();
		GameObject.Frame();
		Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void Reload_loads_the_active_level_again() {
		SceneManager.LoadScene(4);
		new GameObject().AddComponent<reloadLevel>().reloadCurrentLevel();
		Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
		// A reload empties GameObject.all because loading drops every object.
		Assert.Empty(GameObject.all);
	}

	[Fact]
	public void Ride_eases_the_motor_and_jumps_along_the_held_direction() {
		hoverboardCtrl h = Find<hoverboardCtrl>();
		GameObject.Frame();
		h.ForwardAccelerate();
		GameObject.Frame();
		h.Jump();
		// A velocity of (50, 50) shows the jump was applied along the held direction as well as
		// upward.
		Assert.Equal(new Vector2(50, 50), Level.body.velocity);
		Assert.Equal(-20, Level.wheel.motor.motorSpeed, 3);
		h.Deccelerate();
		GameObject.Frame();
		// Each value is checked to three places after exactly one 0.02 s frame of the named input.
		Assert.Equal(-18.4, Level.wheel.motor.motorSpeed, 3);
		h.BackwardAccelerate();
		GameObject.Frame();
		Assert.Equal(38.032, Level.wheel.motor.motorSpeed, 3);
	}

	[Fact]
	public void Jump_needs_the_wheel_on_something() {
		GameObject.Frame();
		Find<CircleCollider2D>().touching = false;
		Find<hoverboardCtrl>().Jump();
		Assert.Equal(0, Level.body.velocity.y);
	}

	[Fact]
	public void Crash_losing_the_wheel_frees_the_body_and_weakens_every_joint() {
		GameObject.Frame();
		// With no physics, a joint break is simulated by sending OnJointBreak2D with the broken
		// joint as the argument.
		board.SendMessage("OnJointBreak2D", springs[0]);
		Assert.True(Level.body.freezeRotation && springs[1].breakForce > 0);
		board.SendMessage("OnJointBreak2D", Level.wheel);
		Assert.False(Level.body.freezeRotation);
		Assert.All(board.GetComponents<AnchoredJoint2D>(), j => Assert.Equal(0, j.breakForce + j.breakTorque));
	}

	[Fact]
	public void Crash_with_one_joint_left_ignores_input() {
		hoverboardCtrl h = Find<hoverboardCtrl>();
		GameObject.Frame();
		board.SendMessage("OnJointBreak2D", springs[0]);
		h.Jump();
		board.SendMessage("OnJointBreak2D", springs[1]);
		h.Jump();
		h.ForwardAccelerate();
		GameObject.Frame();
		// A motor speed of 0 shows ForwardAccelerate had no effect once only one joint was left.
		Assert.Equal(new[] { 100f, 0f }, new[] { Level.body.velocity.y, Level.wheel.motor.motorSpeed });
	}

	[Fact]
	public void Spring_break_disables_the_springs() {
		GameObject.Frame();
		Find<jointsLogic>().gameObject.SendMessage("OnJointBreak2D", springs[0]);
		Assert.False(springs[0].enabled);
		springs[0].enabled = true;
		board.SendMessage("OnJointBreak2D", springs[0]);
		Assert.False(springs[0].enabled);
	}

	[Theory, InlineData(90, -180), InlineData(-30, 0)]
	public void Platform_ping_pongs_and_turns_only_above_zero(float rotaionSpeed, float angle) {
		Find<movement>().rotaionSpeed = rotaionSpeed;
		Frames(100);
		// 100 frames bring Time.time to about 2 s, and at speed 0.5 the platform is then at pos2's
		// x of 4.
		Assert.Equal(4, Level.platform.position.x, 3);
		// With a speed of 90, the angle is -180 after 2 s, while a negative speed leaves it at 0.
		Assert.Equal(angle, Level.platform.angle, 0.1);
	}

	[Fact]
	public void Motor_gate_reverses_every_delay() {
		HingeJoint2D hinge = Find<portmotor>().GetComponent<HingeJoint2D>();
		// 50 frames equal 1 s, inside the first 2 s delay. After 150 frames (3 s) the motor has
		// reversed once.
		Frames(50);
		Assert.Equal(100, hinge.motor.motorSpeed);
		Frames(100);
		Assert.Equal(-100, hinge.motor.motorSpeed);
	}

	[Fact]
	public void Rope_runs_from_its_target_to_what_its_up_hits() {
		GameObject.Frame();
		Assert.Equal(new Vector3(0, 1, 0), Level.line.GetPosition(0));
		// The rope starts at the board at (0, 1), and the upward ray from (0, 5) first meets the
		// collider at (0, 10).
		Assert.Equal(new Vector3(0, 10, 0), Level.line.GetPosition(1));
	}

	[Fact]
	public void Shark_stops_near_the_target_and_patrols_again_after_giving_up() {
		sharkm jaw = Find<sharkm>();
		// 500 frames equal 10 s of patrol and chase. The shark then stops between x = 2.5 and x =
		// 3.
		Frames(500);
		float x = Level.sharkBody.position.x;
		Assert.InRange(x, 2.5, 3);
		Frames(300);
		Assert.Equal(x, Level.sharkBody.position.x);
		Assert.False(Find<FollowPath>().enabled || jaw.attached);
		Frames(200);
		Assert.True(jaw.attached);
		Assert.True(Level.sharkBody.position.x > x + 1);
	}

	[Fact]
	public void Jaw_swings_and_a_player_entering_attaches_five_seconds_later() {
		sharkm jaw = Find<sharkm>();
		HingeJoint2D hinge = jaw.GetComponent<HingeJoint2D>();
		Frames(10);
		Assert.Equal(-500, hinge.motor.motorSpeed);
		Frames(11);
		Assert.Equal(500, hinge.motor.motorSpeed);
		jaw.gameObject.SendMessage("OnTriggerEnter2D", new GameObject { tag = "Player" }.AddComponent<BoxCollider2D>());
		// 245 frames (4.9 s) after the trigger the jaw is not yet attached, and 10 more frames
		// pass the 5 s mark.
		Frames(245);
		Assert.False(jaw.attached);
		Frames(10);
		Assert.True(jaw.attached);
	}

	[Fact]
	public void Triggers_switch_colliders_and_weaken_springs() {
		BoxCollider2D door = Find<triggerbihavior>().GetComponent<BoxCollider2D>();
		// The door is disabled first so that the test can show the trigger turns it back on.
		door.enabled = false;
		GameObject.Frame();
		foreach (GameObject o in GameObject.all.ToList()) o.SendMessage("OnTriggerEnter2D", door);
		Assert.False(Find<trigger2>().transform.parent.GetComponent<BoxCollider2D>().enabled);
		Assert.True(door.enabled);
		Assert.Equal(0, Find<triggerBihiv>().GetComponent<SpringJoint2D>().breakForce);
	}

	[Fact]
	public void TriggerBihiv_without_a_spring_does_nothing() {
		GameObject g = new GameObject();
		g.AddComponent<triggerBihiv>();
		GameObject.Frame();
		// There is no assertion: the test passes if a message with a null argument and no spring
		// throws nothing.
		g.SendMessage("OnTriggerEnter2D");
	}
}
