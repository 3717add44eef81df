// Stand-in for the Unity engine: time, screen, preferences, levels, log and quality settings, which
// the host sets and reads.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {

	public class Time {
		public static float time;
		public static float deltaTime;
	}

	public class Screen {
		/// <summary>
		/// Fixed here; Unity reports the size of the actual screen or window.
		/// </summary>
		public static int width = 1920;
		public static int height = 1080;
	}

	/// <summary>
	/// Kept in memory. A key that is missing, or was stored as another type, reads 0 or "".
	/// </summary>
	public class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void SetFloat (string key, float value) { prefs[key] = value; }
		public static void SetString (string key, string value) { prefs[key] = value; }

		public static int GetInt (string key) { return Get (key, 0); }
		public static float GetFloat (string key) { return Get (key, 0f); }
		public static float GetFloat (string key, float defaultValue) { return Get (key, defaultValue); }
		public static string GetString (string key) { return Get (key, ""); }

		public static void DeleteAll () {
			prefs.Clear ();
		}

		static T Get<T> (string key, T missing) {
			object value;
			return prefs.TryGetValue (key, out value) && value is T ? (T)value : missing;
		}
	}

	public class Application {
		public static string dataPath = Directory.GetCurrentDirectory () + "/Assets";
		public static string loadedLevelName = "";
		public static bool quitRequested;

		/// <summary>
		/// Only records the name; Unity also loads the scene.
		/// </summary>
		public static void LoadLevel (string name) {
			loadedLevelName = name;
		}

		/// <summary>
		/// Only raises a flag that the host's input loop reads; Unity closes the player.
		/// </summary>
		public static void Quit () {
			quitRequested = true;
		}
	}

	public class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public class QualitySettings {
		public static string[] names = Enum.GetNames (typeof (QualityLevel));
		static int level = (int)QualityLevel.Good;

		public static QualityLevel currentLevel {
			get { return (QualityLevel)level; }
			set { level = (int)value; }
		}

		public static int GetQualityLevel () {
			return level;
		}

		public static void IncreaseLevel () {
			level = Math.Min (level + 1, names.Length - 1);
		}

		public static void DecreaseLevel () {
			level = Math.Max (level - 1, 0);
		}
	}
}
