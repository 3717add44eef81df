/*
 * Drives the race, prop and camera components by hand. Each test sets Time.time or Time.deltaTime,
 * then sends the messages the scene would send (Start, OnTriggerEnter, OnCollisionEnter, Update,
 * OnGUI), and checks fields, stored preferences and the controls drawn. The race fixture builds
 * one finish line, three gates and a tagged car whose rigidbody is the one the finish watches. The
 * gates must be crossed in array order before the line counts a lap.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RaceTests : Scene {
	GameObject line = new GameObject ("Finish");
	JFinish finish;
	/// <summary>
	/// The constructor places these at x = 1, 2 and 3, so each gate's position tells apart what
	/// Target returns.
	/// </summary>
	JPort[] gates = new JPort[3];
	Collider car;

	static Collider Car () {
		GameObject go = new GameObject ("Car");
		go.tag = "Car";
		go.AddComponent<Rigidbody> ();
		return go.AddComponent<Collider> ();
	}

	public RaceTests () {
		car = Car ();
		finish = line.AddComponent<JFinish> ();
		finish.winskin = new GUIStyle ();
		finish.laplabel = new GUIStyle ();
		finish.textlabel = new GUIStyle ();
		finish.text2label = new GUIStyle ();
		finish.timelabel = new GUIStyle ();
		finish.finishtext = new GameObject ("Text").AddComponent<TextMesh> ();
		finish.finishtextshw = new GameObject ("Shadow").AddComponent<TextMesh> ();
		for (int i = 0; i < gates.Length; i++) {
			gates[i] = new GameObject ("Gate").AddComponent<JPort> ();
			gates[i].transform.position = new Vector3 (i + 1, 0, 0);
		}
		finish.ports = gates;
		finish.who = car.attachedRigidbody;
		// This is the race length the HUD and the end of the race read.
		// RaceEnd_StoresResultsAndStopsTheClock lowers it to 1 after Start has already run.
		PlayerPrefs.SetFloat ("Lap count", 3);
		line.SendMessage ("Start");
	}

	void Cross (Component trigger, float time) {
		// The clock is set before the message, because the crossing is timed from Time.time.
		Time.time = time;
		trigger.gameObject.SendMessage ("OnTriggerEnter", car);
	}

	/// <summary>
	/// Makes one valid lap: every gate in array order, then the line, all at the same instant.
	/// </summary>
	void Lap (float time) {
		foreach (JPort gate in gates) {
			Cross (gate, time);
		}
		Cross (line.transform, time);
	}

	List<string> Texts () {
		return Show (line).ConvertAll (c => c.text);
	}

	[Fact]
	public void Hud_AfterFirstCrossing_ShowsLapOverItsShadow () {
		Cross (line.transform, 5);
		// Two copies are drawn: first the black shadow, 3 right and 2 down, then the white text on
		// top of it.
		List<GUI.Shown> lap = Show (line).FindAll (c => c.text == "LAP 1/3");
		Assert.Equal (2, lap.Count);
		Assert.Equal (Color.black, lap[0].textColor);
		Assert.Equal (new Rect (23, 32, 210, 210), lap[0].rect);
		Assert.Equal (Color.white, lap[1].textColor);
		Assert.Equal (new Rect (20, 30, 210, 210), lap[1].rect);
	}

	[Fact]
	public void Hud_BeforeStart_ShowsZeroes () {
		// Adding a second tagged car and running Start again makes the position read out of 2,
		// before any crossing.
		Car ();
		line.SendMessage ("Start");
		List<string> texts = Texts ();
		Assert.Contains ("LAP 0/3", texts);
		Assert.Contains ("POS 0/2", texts);
		Assert.Equal (6, texts.FindAll (t => t == "0:00.00").Count);
	}

	[Fact]
	public void Hud_DuringRace_ShowsPaddedTimes () {
		// The race starts at 10, a lap ends at 85.5 and the HUD is read at 100. The total is 100 -
		// 10 = 1:30.00, the current lap is 100 - 85.5 = 0:14.50 and the last lap is 85.5 - 10 =
		// 1:15.50.
		Cross (line.transform, 10);
		Lap (85.5f);
		Time.time = 100;
		List<string> texts = Texts ();
		Assert.Contains ("LAP 2/3", texts);
		Assert.Contains ("1:30.00", texts);
		Assert.Contains ("0:14.50", texts);
		Assert.Contains ("1:15.50", texts);
	}

	[Fact]
	public void LapTiming_GatesInOrderThenTheLine () {
		// The first crossing of the line only starts the race; it counts no lap.
		Cross (line.transform, 10);
		Assert.True (finish.started);
		Assert.Equal (gates[0].transform.position, finish.Target ());
		Cross (gates[0], 20);
		Assert.Equal (gates[1].transform.position, finish.Target ());
		Cross (gates[1], 30);
		Cross (gates[2], 40);
		Assert.Equal (line.transform.position, finish.Target ());
		Cross (line.transform, 50);
		Assert.Equal (1, finish.round);
		// 50 - 10, the time from the start to the end of the first lap.
		Assert.Equal (40, finish.roundTime);
		Assert.Equal (40, finish.bestTime);
		Assert.Equal (gates[0].transform.position, finish.Target ());
	}

	[Fact]
	public void LapTiming_SkippedGateCountsNothing () {
		Cross (line.transform, 10);
		// Gate 1 is crossed while gate 0 is the target, so it is neither marked nor advances the
		// target. Gates 1 and 2 are still unpassed when the line is crossed at 40, so no lap
		// counts.
		Cross (gates[1], 20);
		Assert.False (gates[1].passed);
		Assert.Equal (0, finish.targetPort);
		Cross (gates[0], 30);
		Cross (line.transform, 40);
		Assert.Equal (0, finish.round);
		Assert.True (gates[0].passed);
	}

	[Fact]
	public void LapTiming_BestTimeKeepsTheLeast () {
		// The laps take 50, 60 and 40. The best stays 50 after the slower second lap and drops to
		// 40 on the third.
		Cross (line.transform, 0);
		Lap (50);
		Lap (110);
		Assert.Equal (50, finish.bestTime);
		Lap (150);
		Assert.Equal (40, finish.bestTime);
		Assert.Equal (3, finish.round);
	}

	[Fact]
	public void LapTiming_OtherRigidbodiesAreIgnored () {
		Collider other = Car ();
		// Only the rigidbody set as who starts the race or passes a gate.
		line.SendMessage ("OnTriggerEnter", other);
		Assert.False (finish.started);
		Cross (line.transform, 10);
		gates[0].gameObject.SendMessage ("OnTriggerEnter", other);
		Assert.Equal (0, finish.targetPort);
	}

	[Fact]
	public void RaceEnd_StoresResultsAndStopsTheClock () {
		// With one lap the race ends. The Update after the lap at 70 stops it and stores 70 - 10 =
		// 60 as the best.
		PlayerPrefs.SetFloat ("Lap count", 1);
		Cross (line.transform, 10);
		line.SendMessage ("Update");
		Assert.True (finish.started);
		Lap (70);
		line.SendMessage ("Update");
		Assert.False (finish.started);
		Assert.Equal (60, PlayerPrefs.GetFloat ("Player1 best"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Player1 lap"));
	}
}

public class PropsTests : Scene {
	GameObject prop = new GameObject ("Prop");

	public PropsTests () {
		prop.AddComponent<JCollateralDamage> ();
		prop.AddComponent<Rigidbody> ().isKinematic = true;
	}

	/// <summary>
	/// Sends a collision with one contact, whose relative velocity stands for the impact.
	/// </summary>
	void Hit (Vector3 velocity) {
		Collision hit = new Collision ();
		hit.relativeVelocity = velocity;
		hit.contacts = new ContactPoint[1];
		prop.SendMessage ("OnCollisionEnter", hit);
	}

	[Fact]
	public void HardHit_RaisesAndFreesThePropOnce () {
		// An impact of magnitude 6 frees the prop. The component then removes itself, so the
		// second hit leaves the velocity and height unchanged.
		Hit (new Vector3 (6, 0, 0));
		Rigidbody body = prop.GetComponent<Rigidbody> ();
		Assert.Equal (0.5f, prop.transform.position.y);
		Assert.False (body.isKinematic);
		Assert.Equal (new Vector3 (120, 6, 0), body.velocity);
		Assert.Null (prop.GetComponent<JCollateralDamage> ());
		Hit (new Vector3 (0, 0, 9));
		Assert.Equal (new Vector3 (120, 6, 0), body.velocity);
		Assert.Equal (0.5f, prop.transform.position.y);
	}

	[Fact]
	public void SoftHit_ChangesNothing () {
		// An impact of magnitude 5 is too soft, unlike the 6 in HardHit_RaisesAndFreesThePropOnce.
		Hit (new Vector3 (3, 0, 4));
		Assert.Equal (0, prop.transform.position.y);
		Assert.True (prop.GetComponent<Rigidbody> ().isKinematic);
		Assert.NotNull (prop.GetComponent<JCollateralDamage> ());
	}
}

public class CameraTests : Scene {
	[Fact]
	public void Follow_EasesBehindTheTargetAndLooksAtIt () {
		GameObject cam = new GameObject ("Camera");
		SmoothFollow2 follow = cam.AddComponent<SmoothFollow2> ();
		follow.target = new GameObject ("Car").transform;
		follow.target.position = new Vector3 (10, 0, 0);
		Time.deltaTime = 0.1f;
		cam.SendMessage ("Update");
		// Half of the way to 3 above and 3 behind, since deltaTime * damping is 0.5.
		Assert.Equal (new Vector3 (5, 1.5f, -1.5f), cam.transform.position);

		// With deltaTime 1 the camera lands exactly on its goal, 3 above the target and at +3 on
		// z. Looking from (10, 3, 3) at (10, 0, 0) gives the forward vector (0, -0.7071, -0.7071).
		follow.followBehind = false;
		follow.smoothRotation = false;
		Time.deltaTime = 1;
		cam.SendMessage ("Update");
		Assert.Equal (new Vector3 (10, 3, 3), cam.transform.position);
		Vector3 forward = cam.transform.rotation * new Vector3 (0, 0, 1);
		Assert.Equal (0, forward.x, 4);
		Assert.Equal (-0.7071f, forward.y, 4);
		Assert.Equal (-0.7071f, forward.z, 4);
	}
}
