/*
 * Times laps for the rigidbody in who as it drives around a loop of checkpoint gates. Start
 * numbers each JPort by its array index and links it back here. The gates then call PassPort,
 * which moves targetPort forward only when the expected gate is reached. The first trigger entry
 * on this object starts the clock. Later entries count a lap only after targetPort has moved past
 * the last gate; each counted lap resets the gates and updates the lap and best times. OnGUI draws
 * the timing panel from this state every frame, and Update saves results and clears started once
 * round equals the stored "Lap count".
 */
using UnityEngine;

[ExecuteInEditMode]
public class JFinish : MonoBehaviour {

	public GUIStyle winskin;
	public GUIStyle laplabel;
	public GUIStyle timelabel;
	public GUIStyle playerlabel;
	public GUIStyle textlabel;
	public GUIStyle text2label;
	public Rigidbody who;
	public TextMesh finishtext;
	public TextMesh finishtextshw;
	public GameObject finishtextparent;
	public TextMesh besttimetext;
	public TextMesh besttimeshwtext;
	public JPort[] ports;
	public int round;
	public bool started;
	public float startTime;
	public float passTime;
	public int targetPort;
	private float p1lap;
	private float p1total;
	private float p1best;
	public GameObject[] carList;
	public Color TextColor1 = Color.white;
	public Color TextColor2 = Color.black;

	/// <summary>
	/// This stays negative until the first lap completes. OnTriggerEnter and OnGUI both treat zero
	/// or below as having no best time yet.
	/// </summary>
	public float bestTime = -1.0f;
	public float roundTime = -1.0f;

	void Start () {
		carList = GameObject.FindGameObjectsWithTag ("Car");
		finishtext.renderer.material.color = TextColor1;
		finishtextshw.renderer.material.color = TextColor2;
		int i = 0;
		foreach (JPort p in ports) {
			p.finish = this;
			// Gate numbers follow array order, so ports must be listed in the order the car must
			// drive through them.
			p.nr = i;
			i++;
		}
	}

	void ClearPorts () {
		foreach (JPort p in ports) {
			p.passed = false;
		}
		targetPort = 0;
	}

	/// <summary>
	/// Before the start this returns false. After it, the result is true for the expected gate,
	/// which also advances targetPort, and for any earlier gate. For example, with targetPort 2,
	/// gate 2 moves it to 3 and gate 1 returns true, but gate 4 returns false and changes nothing.
	/// </summary>
	public bool PassPort (int nr) {
		if (!started) {
			return false;
		}
		if (targetPort == nr) {
			targetPort = nr + 1;
			return true;
		}
		return nr < targetPort;
	}

	public Vector3 Target() {
		// Once every gate has been passed, and also before the start, this falls back to the
		// finish object's own position.
		if (started && targetPort < ports.Length) {
			return ports[targetPort].transform.position;
		} else {
			return transform.position;
		}
	}

	void OnTriggerEnter (Collider colInfo) {
		if (colInfo.attachedRigidbody != who) {
			return;
		}
		if (!started) {
			started = true;
			startTime = Time.time;
			passTime = startTime;
		} else {
			// Crossing the line counts as a lap only when all gates were passed in order; any
			// other crossing is ignored.
			if (targetPort >= ports.Length) {
				ClearPorts ();
				round++;
				float now = Time.time;
				// A lap's time runs from the previous crossing to this one. For example, crossing
				// at 95.0 with passTime 40.0 gives 55.0.
				roundTime = now - passTime;
				passTime = now;
				// The bestTime <= 0 test makes the first completed lap always become the best.
				if (roundTime < bestTime || bestTime <= 0.0f) {
					bestTime = roundTime;
				}
			}
		}
	}

	/// <summary>
	/// Formats seconds as m:ss.ss; for example, 75.5 gives 1:15.50. The zero pad keeps two digits
	/// before the point once the seconds are rounded.
	/// </summary>
	string FmtTime (float t) {
		float f = Mathf.Repeat (t, 60);
		int i = (int)(t / 60);
		string s = "";
		s += i;
		s += ":";
		if (f.ToString("f2").Length < 5) {
			s += "0";
		}
		s += f.ToString("f2");
		return s;
	}

	void OnGUI() {
		if(!started){
				GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height), "", winskin);
				ShadowAndOutline.DrawShadow (new Rect(20, 30, 210, 210), new GUIContent("LAP 0/" + PlayerPrefs.GetFloat("Lap count")), laplabel, Color.white, Color.black,Vector2.Scale(new Vector2(3,2),new Vector2(1,1)));
				ShadowAndOutline.DrawShadow (new Rect(200, 30, 210, 210), new GUIContent("POS 0/" + carList.Length), laplabel, Color.white, Color.black,Vector2.Scale(new Vector2(3,2),new Vector2(1,1)));
				ShadowAndOutline.DrawShadow (new Rect(20, 86, 210, 210), new GUIContent("TOTAL "), textlabel, Color.white, Color.black,Vector2.Scale(new Vector2(1,1),new Vector2(2,2)));
				ShadowAndOutline.DrawShadow (new Rect(160, 86, 210, 210), new GUIContent("0:00.00"), text2label, Color.yellow, Color.black,Vector2.Scale(new Vector2(1,1),new Vector2(2,2)));
				ShadowAndOutline.DrawShadow (new Rect(20, 126, 210, 210), new GUIContent("CURRENT "), textlabel, Color.white, Color.black,Vector2.Scale(new Vector2(1,1),new Vector2(2,2)));
				ShadowAndOutline.DrawShadow (new Rect(160, 126, 210, 210), new GUIContent("0:00.00"), text2label, Color.yellow, Color.black,Vector2.Scale(new Vector2(1,1),new Vector2(2,2)));
				ShadowAndOutline.DrawShadow (new Rect(20,172,210,210), new GUIContent("BEST TIME "), timelabel, Color.white, Color.black,Vector2.Scale(new Vector2(1,1),new Vector2(2,2)));
				ShadowAndOutline.DrawShadow (new Rect(160,172,210,210), new GUIContent("0:00.00"), timelabel, Color.yellow, Color.black,Vector2.Scale(new Vector2(1,1),new Vector2(2,2)));
				GUILayout.EndArea();
				
		}else{
				GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height), "", winskin);
				// round counts finished laps, so the lap shown is one higher; round 0 displays LAP
				// 1.
				ShadowAndOutline.DrawShadow (new Rect(20, 30, 210, 210), new GUIContent("LAP " + (round+1) + "/" + PlayerPrefs.GetFloat("Lap count")), laplabel, Color.white, Color.black,Vector2.Scale(new Vector2(3,2),new Vector2(1,1)));
				ShadowAndOutline.DrawShadow (new Rect(200, 30, 210, 210), new GUIContent("POS 0/" + carList.Length), laplabel, Color.white, Color.black,Vector2.Scale(new Vector2(3,2),new Vector2(1,1)));
				float now = Time.time;
				ShadowAndOutline.DrawShadow (new Rect(20, 86, 210, 210), new GUIContent("TOTAL "), textlabel, Color.white, Color.black,Vector2.Scale(new Vector2(1,1),new Vector2(2,2)));
				// TOTAL runs from the first crossing, while CURRENT runs from the last counted
				// lap.
				ShadowAndOutline.DrawShadow (new Rect(160, 86, 210, 210), new GUIContent(FmtTime(now - startTime)), text2label, Color.yellow, Color.black,Vector2.Scale(new Vector2(1,1),new Vector2(2,2)));
				ShadowAndOutline.DrawShadow (new Rect(20, 126, 210, 210), new GUIContent("CURRENT "), textlabel, Color.white, Color.black,Vector2.Scale(new Vector2(1,1),new Vector2(2,2)));
				ShadowAndOutline.DrawShadow (new Rect(160, 126, 210, 210), new GUIContent(FmtTime(now - passTime)), text2label, Color.yellow, Color.black,Vector2.Scale(new Vector2(1,1),new Vector2(2,2)));
				if (bestTime > 0.0f) {
					ShadowAndOutline.DrawShadow (new Rect(20,172,210,210), new GUIContent("BEST TIME "), timelabel, Color.white, Color.black,Vector2.Scale(new Vector2(1,1),new Vector2(2,2)));
					ShadowAndOutline.DrawShadow (new Rect(160,172,210,210), new GUIContent(FmtTime(bestTime)), timelabel, Color.yellow, Color.black,Vector2.Scale(new Vector2(1,1),new Vector2(2,2)));
				} else {
					ShadowAndOutline.DrawShadow (new Rect(20,172,210,210), new GUIContent("BEST TIME "), timelabel, Color.white, Color.black,Vector2.Scale(new Vector2(1,1),new Vector2(2,2)));
					ShadowAndOutline.DrawShadow (new Rect(160,172,210,210), new GUIContent("0:00.00"), timelabel, Color.yellow, Color.black,Vector2.Scale(new Vector2(1,1),new Vector2(2,2)));
				}
				GUILayout.EndArea();	
		}
	}

	void Update() {
		// The int round is compared with a float from prefs, so only a whole-number lap count can
		// match. If no "Lap count" key is stored, GetFloat returns 0, which matches round 0. round
		// is never reset here, so once this matches it keeps matching and clears started on every
		// later frame.
		if(round == PlayerPrefs.GetFloat("Lap count")){
        	PlayerPrefs.SetFloat("Player1 best",bestTime);
        	PlayerPrefs.SetInt("Player1 lap",round);
			started = false;
		}
	}
}
