using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in for the engine is static, as the engine is.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh scene: no preferences, no cars, no level loaded.
/// </summary>
public class Scene {
	public Scene () {
		PlayerPrefs.DeleteAll ();
		foreach (GameObject car in GameObject.FindGameObjectsWithTag ("Car")) {
			UnityEngine.Object.Destroy (car);
		}
		GUI.shown.Clear ();
		Event.current = new Event ();
		Application.loadedLevelName = "";
		Application.quitRequested = false;
		QualitySettings.currentLevel = QualityLevel.Good;
		AudioListener.volume = 1;
		Time.time = 0;
	}

	/// <summary>
	/// A copy of the shipped Assets folder, so that a test may change its files.
	/// </summary>
	public static string CopyAssets () {
		string from = Path.Combine (AppContext.BaseDirectory, "Assets");
		string to = Path.Combine (Path.GetTempPath (), "assets-" + Guid.NewGuid ().ToString ("N"));
		foreach (string file in Directory.GetFiles (from, "*", SearchOption.AllDirectories)) {
			string copy = Path.Combine (to, Path.GetRelativePath (from, file));
			Directory.CreateDirectory (Path.GetDirectoryName (copy));
			File.Copy (file, copy);
		}
		return to;
	}

	/// <summary>
	/// One OnGUI pass with a click at that point of the screen.
	/// </summary>
	public static void Click (GameObject go, float x, float y) {
		Event.current = new Event ();
		Event.current.type = EventType.MouseUp;
		Event.current.mousePosition = new Vector2 (x, y);
		go.SendMessage ("OnGUI");
		Event.current = new Event ();
	}

	/// <summary>
	/// One OnGUI pass with no click; what it showed.
	/// </summary>
	public static List<GUI.Shown> Show (GameObject go) {
		GUI.shown.Clear ();
		go.SendMessage ("OnGUI");
		return new List<GUI.Shown> (GUI.shown);
	}

	public static GUI.Shown Find (List<GUI.Shown> shown, string style) {
		return shown.Find (c => c.style == style);
	}

	/// <summary>
	/// Clicks the middle of the control that shows in that style.
	/// </summary>
	public static void Press (GameObject go, string style) {
		Rect r = Find (Show (go), style).rect;
		Click (go, r.x + r.width / 2, r.y + r.height / 2);
	}
}
