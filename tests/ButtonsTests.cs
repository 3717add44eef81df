/*
 * Drives each menu button script through the messages the engine would send it: Start, Update,
 * then mouse enter, exit, down and up. It checks the textures, sounds, hint texts, counts kept in
 * PlayerPrefs, camera targets and levels that follow. Button<T> builds each script with its parts
 * wired before Start. Field reads a button's parts by the end of their names, and Target reads the
 * shared camera's follow target.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ButtonsTests : Scene {
	/// <summary>
	/// Every button a test builds gets this one camera, so Target reports wherever the latest press
	/// sent it.
	/// </summary>
	GameObject cam = new GameObject ("Main camera");

	public ButtonsTests () {
		cam.AddComponent<Camera> ();
		cam.AddComponent<SmoothFollow2> ();
	}

	/// <summary>
	/// A button as the menu scene holds it: each public field wired to its own texture, sound, text,
	/// panel or the main camera.
	/// </summary>
	T Button<T> () where T : MonoBehaviour, new() {
		// Fields are filled by type before Start is sent, so Start already finds its textures,
		// sounds, texts and panels. Fields of other types keep their defaults, and each Transform,
		// AudioSource or TextMesh gets a new object named after the field.
		T button = new GameObject (typeof (T).Name).AddComponent<T> ();
		foreach (FieldInfo field in typeof (T).GetFields ()) {
			if (field.FieldType == typeof (Texture)) {
				field.SetValue (button, new Texture ());
			} else if (field.FieldType == typeof (Camera)) {
				field.SetValue (button, cam.GetComponent<Camera> ());
			} else if (field.FieldType == typeof (Transform)) {
				field.SetValue (button, new GameObject (field.Name).transform);
			} else if (field.FieldType == typeof (AudioSource)) {
				field.SetValue (button, new GameObject (field.Name).AddComponent<AudioSource> ());
			} else if (field.FieldType == typeof (TextMesh)) {
				field.SetValue (button, new GameObject (field.Name).AddComponent<TextMesh> ());
			}
		}
		button.gameObject.SendMessage ("Start");
		return button;
	}

	/// <summary>
	/// The first public field whose name ends with suffix wins, and null comes back when none does,
	/// which the checks below treat as a button lacking that part.
	/// </summary>
	static object Field (object button, string suffix) {
		FieldInfo field = Array.Find (button.GetType ().GetFields (), f => f.Name.EndsWith (suffix));
		return field == null ? null : field.GetValue (button);
	}

	Transform Target () {
		return cam.GetComponent<SmoothFollow2> ().target;
	}

	[Fact]
	public void EveryButton_SwapsTexturesPlaysSoundsAndShowsHints () {
		MonoBehaviour[] buttons = { Button<MouseClickAddLapsDown> (), Button<MouseClickAddLapsUp> (), Button<MouseOver1Player> (), Button<MouseOver2Player> (), Button<MouseOverArrowLeft> (), Button<MouseOverArrowRight> (), Button<MouseOverBackMP> (), Button<MouseOverBackOP> (), Button<MouseOverBackPS> (), Button<MouseOverBackRM> (), Button<MouseOverExit> (), Button<MouseOverOptions> (), Button<MouseOverPractise> (), Button<MouseOverPractisePlay> (), Button<MouseOverProfile> (), Button<MouseOverRace> () };
		// The minus button takes its up look even when the count can go no lower.
		PlayerPrefs.SetFloat ("Lap count", 1);
		int hints = 0;
		foreach (MonoBehaviour button in buttons) {
			GameObject go = button.gameObject;
			go.SendMessage ("Update");
			TextMesh hint = (TextMesh)Field (button, "infoText");
			go.SendMessage ("OnMouseEnter");
			// For a button with no OnTex field, this demands that mainTexture stay null. The
			// renderer property adds a Renderer on first use, and its material starts with no
			// texture.
			Assert.Same (Field (button, "OnTex"), button.renderer.material.mainTexture);
			Assert.True (Field (button, "over") == null || ((AudioSource)Field (button, "over")).isPlaying, go.name);
			hints += hint == null || hint.text == null ? 0 : 1;
			go.SendMessage ("OnMouseExit");
			Assert.Same (Field (button, "OffTex"), button.renderer.material.mainTexture);
			Assert.Null (hint == null ? null : hint.text);
			go.SendMessage ("OnMouseDown");
			Assert.Same (Field (button, "ClickTex") ?? Field (button, "OnTex"), button.renderer.material.mainTexture);
			Assert.True (Field (button, "down") == null || ((AudioSource)Field (button, "down")).isPlaying, go.name);
			go.SendMessage ("OnMouseUp");
			Assert.Same (Field (button, "OnTex"), button.renderer.material.mainTexture);
		}
		// The player, track and two back buttons hint; the silent back button's text stays empty.
		Assert.Equal (6, hints);
	}

	[Fact]
	public void LapButtons_ChangeTheCountAndFollowEachOther () {
		// A count stored earlier shows from the start.
		PlayerPrefs.SetFloat ("Lap count", 2);
		MouseClickAddLapsUp plus = Button<MouseClickAddLapsUp> ();
		MouseClickAddLapsDown minus = Button<MouseClickAddLapsDown> ();
		Assert.Equal (new[] { "2", "2" }, new[] { plus.lapnumber.text, minus.lapnumber.text });
		// Both buttons now write one TextMesh. From 2, two plus clicks store 4 and one minus click
		// stores 3, which then shows on the shared text. The plus button's next Update takes
		// lapcount 3 from the stored value, so the buttons follow each other through it.
		minus.lapnumber = plus.lapnumber;
		plus.gameObject.SendMessage ("Update");
		plus.gameObject.SendMessage ("OnMouseUp");
		plus.gameObject.SendMessage ("OnMouseUp");
		Assert.Equal (4, PlayerPrefs.GetFloat ("Lap count"));
		minus.gameObject.SendMessage ("Update");
		minus.gameObject.SendMessage ("OnMouseUp");
		Assert.Equal (3, PlayerPrefs.GetFloat ("Lap count"));
		Assert.Equal ("3", plus.lapnumber.text);
		plus.gameObject.SendMessage ("Update");
		Assert.Equal (3, plus.lapcount);
	}

	[Fact]
	public void LapMinus_NeverGoesBelowOne () {
		PlayerPrefs.SetFloat ("Lap count", 1);
		MouseClickAddLapsDown minus = Button<MouseClickAddLapsDown> ();
		minus.gameObject.SendMessage ("Update");
		// With the count already at 1, the click must leave both the stored value and the shown
		// text at 1.
		minus.gameObject.SendMessage ("OnMouseUp");
		Assert.Equal (1, PlayerPrefs.GetFloat ("Lap count"));
		Assert.Equal ("1", minus.lapnumber.text);
	}

	[Fact]
	public void PlayerCount_IsStoredAndTheCameraGoesToTrackSelect () {
		MouseOver2Player two = Button<MouseOver2Player> ();
		// Each player button stores its count and retargets the shared camera, so the second press
		// must overwrite both.
		two.gameObject.SendMessage ("OnMouseUp");
		Assert.Equal (2, PlayerPrefs.GetFloat ("Player count"));
		Assert.Same (two.trackselect, Target ());
		MouseOver1Player one = Button<MouseOver1Player> ();
		one.gameObject.SendMessage ("OnMouseUp");
		Assert.Equal (1, PlayerPrefs.GetFloat ("Player count"));
		Assert.Same (one.trackselect, Target ());
	}

	[Fact]
	public void PanelButtons_MoveTheCamera () {
		MouseOverProfile profile = Button<MouseOverProfile> ();
		profile.gameObject.SendMessage ("OnMouseUp");
		Assert.Same (profile.profile, Target ());
		MouseOverPractise practise = Button<MouseOverPractise> ();
		practise.gameObject.SendMessage ("OnMouseUp");
		Assert.Same (practise.trackselect, Target ());
		MonoBehaviour[] backs = { Button<MouseOverBackMP> (), Button<MouseOverBackOP> (), Button<MouseOverBackPS> (), Button<MouseOverBackRM> () };
		foreach (MonoBehaviour back in backs) {
			// Cleared before each press, so the target checked is one that this back button set.
			cam.GetComponent<SmoothFollow2> ().target = null;
			back.gameObject.SendMessage ("OnMouseUp");
			Assert.Same (Field (back, "mainmenu"), Target ());
		}
	}

	[Fact]
	public void SceneButtons_StoreLapsAndLoadLevels () {
		MouseOverRace race = Button<MouseOverRace> ();
		// The race button's Start leaves Lap count at 1, so the 2 stored after the race click
		// comes from the single plus click.
		Assert.Equal (1, PlayerPrefs.GetFloat ("Lap count"));
		// The count the lap buttons chose goes to the race.
		Button<MouseClickAddLapsUp> ().gameObject.SendMessage ("OnMouseUp");
		race.gameObject.SendMessage ("OnMouseUp");
		Assert.Equal (2, PlayerPrefs.GetFloat ("Lap count"));
		Assert.Equal ("Keimola_with_AI", Application.loadedLevelName);
		// Only building this button moves Lap count from 2 to 5, so its Start writes that count.
		MouseOverPractisePlay play = Button<MouseOverPractisePlay> ();
		Assert.Equal (5, PlayerPrefs.GetFloat ("Lap count"));
		play.gameObject.SendMessage ("OnMouseUp");
		Assert.Equal ("LITTLE_RAMP", Application.loadedLevelName);
		Button<MouseOverArrowLeft> ().gameObject.SendMessage ("OnMouseUp");
		Assert.Equal ("MAIN_SCENE", Application.loadedLevelName);
		// Cleared so that the right arrow must load the level itself, not pass on the left arrow's
		// value.
		Application.loadedLevelName = "";
		Button<MouseOverArrowRight> ().gameObject.SendMessage ("OnMouseUp");
		Assert.Equal ("MAIN_SCENE", Application.loadedLevelName);
		Button<MouseOverExit> ().gameObject.SendMessage ("OnMouseUp");
		Assert.True (Application.quitRequested);
	}
}
