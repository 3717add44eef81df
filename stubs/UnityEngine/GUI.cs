// Stand-in for the Unity engine: immediate-mode GUI. No pixels are drawn: each control adds what it
// shows to GUI.shown, and a MouseUp in Event.current is mapped through GUI.matrix and the windows,
// areas and scroll views around a control into its rect; the first control hit uses the event up.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public enum EventType { Repaint, MouseUp, Used }

	public class Event {
		public static Event current = new Event ();
		public EventType type = EventType.Repaint;
		/// <summary>
		/// A point on the screen.
		/// </summary>
		public Vector2 mousePosition;

		public void Use () {
			type = EventType.Used;
		}
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public string name = "";
		public GUIStyleState normal = new GUIStyleState ();

		public static implicit operator GUIStyle (string styleName) {
			return GUI.skin.GetStyle (styleName);
		}
	}

	/// <summary>
	/// The skins' art can't be had: every name gives a blank style.
	/// </summary>
	public class GUISkin : Object {
		public GUIStyle GetStyle (string styleName) {
			GUIStyle style = new GUIStyle ();
			style.name = styleName;
			return style;
		}
	}

	public class GUIContent {
		public string text;

		public GUIContent (string text) {
			this.text = text;
		}
	}

	public class GUI {
		public delegate void WindowFunction (int id);

		public struct Shown {
			public string kind, style, text;
			public Rect rect;
			public Color textColor;
		}

		public static List<Shown> shown = new List<Shown> ();
		public static Matrix4x4 matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (1, 1, 1));
		static GUISkin currentSkin;

		public static GUISkin skin {
			get { return currentSkin ?? (currentSkin = new GUISkin ()); }
			set { currentSkin = value; }
		}

		/// <summary>
		/// A window, area or scroll view: where its content's origin lies before GUI.matrix, what of
		/// the screen it shows, and where GUILayout puts its next control.
		/// </summary>
		internal class Group {
			public Vector2 origin;
			public Rect clip = new Rect (float.MinValue / 2, float.MinValue / 2, float.MaxValue, float.MaxValue);
			public float width, cursorX, cursorY;
			public bool horizontal;
		}

		static List<Group> groups = new List<Group> ();
		static Group root = new Group ();

		internal static Group Top { get { return groups.Count > 0 ? groups[groups.Count - 1] : root; } }

		static Rect ToScreen (Rect position) {
			Vector2 o = Top.origin;
			Vector3 a = matrix.MultiplyPoint3x4 (new Vector3 (o.x + position.x, o.y + position.y, 0));
			Vector3 b = matrix.MultiplyPoint3x4 (new Vector3 (o.x + position.x + position.width, o.y + position.y + position.height, 0));
			return new Rect (a.x, a.y, b.x - a.x, b.y - a.y);
		}

		internal static void BeginGroup (Rect position, Vector2 scroll) {
			Rect parent = Top.clip, screen = ToScreen (position);
			float x = Math.Max (parent.x, screen.x), y = Math.Max (parent.y, screen.y);
			Group group = new Group ();
			group.origin = new Vector2 (Top.origin.x + position.x - scroll.x, Top.origin.y + position.y - scroll.y);
			group.clip = new Rect (x, y, Math.Max (0, Math.Min (parent.x + parent.width, screen.x + screen.width) - x), Math.Max (0, Math.Min (parent.y + parent.height, screen.y + screen.height) - y));
			group.width = position.width;
			groups.Add (group);
		}

		internal static void EndGroup () {
			groups.RemoveAt (groups.Count - 1);
		}

		internal static Rect Draw (string kind, Rect position, string text, GUIStyle style) {
			Shown control = new Shown ();
			control.kind = kind;
			control.style = style.name;
			control.text = text;
			control.rect = ToScreen (position);
			control.textColor = style.normal.textColor;
			shown.Add (control);
			return control.rect;
		}

		/// <summary>
		/// A MouseUp inside the rect and the group's clip is enough here; Unity's buttons also need
		/// the mouse to have gone down on the control.
		/// </summary>
		internal static bool Click (Rect screen) {
			Event e = Event.current;
			if (e.type == EventType.MouseUp && screen.Contains (e.mousePosition) && Top.clip.Contains (e.mousePosition)) {
				e.Use ();
				return true;
			}
			return false;
		}

		/// <summary>
		/// The value changes only on a MouseUp, from where the mouse falls across the rect; Unity
		/// moves it while the mouse is held down and dragged.
		/// </summary>
		internal static float Slide (Rect screen, float value, float leftValue, float rightValue) {
			float at = Event.current.mousePosition.x;
			if (Click (screen)) {
				value = leftValue + (rightValue - leftValue) * Math.Clamp ((at - screen.x) / screen.width, 0f, 1f);
			}
			return value;
		}

		public static Rect Window (int id, Rect clientRect, WindowFunction func, string text) {
			return Window (id, clientRect, func, text, skin.GetStyle ("window"));
		}

		/// <summary>
		/// The window cannot be dragged here, so clientRect comes back unchanged; Unity returns the
		/// moved rect.
		/// </summary>
		public static Rect Window (int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) {
			Draw ("Window", clientRect, text, style);
			BeginGroup (clientRect, new Vector2 (0, 0));
			func (id);
			EndGroup ();
			return clientRect;
		}

		public static void Label (Rect position, string text) {
			Label (position, text, skin.GetStyle ("label"));
		}

		public static void Label (Rect position, string text, GUIStyle style) {
			Draw ("Label", position, text, style);
		}

		public static void Label (Rect position, GUIContent content, GUIStyle style) {
			Draw ("Label", position, content.text, style);
		}

		public static bool Button (Rect position, string text, GUIStyle style) {
			return Click (Draw ("Button", position, text, style));
		}

		/// <summary>
		/// A click gives the flipped value.
		/// </summary>
		public static bool Toggle (Rect position, bool value, string text, GUIStyle style) {
			return Click (Draw ("Toggle", position, text, style)) ? !value : value;
		}

		/// <summary>
		/// Gives text back unchanged, since no keys reach it; Unity's field returns the edited
		/// string.
		/// </summary>
		public static string TextField (Rect position, string text, GUIStyle style) {
			Draw ("TextField", position, text, style);
			return text;
		}

		public static float HorizontalSlider (Rect position, float value, float leftValue, float rightValue) {
			return Slide (Draw ("HorizontalSlider", position, value.ToString (), skin.GetStyle ("horizontalslider")), value, leftValue, rightValue);
		}

		/// <summary>
		/// viewRect and both flags are ignored, and no scroll bars are drawn or hit. scrollPosition
		/// comes back as given, whereas Unity returns it as the bars move it.
		/// </summary>
		public static Vector2 BeginScrollView (Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) {
			BeginGroup (position, scrollPosition);
			return scrollPosition;
		}

		public static void EndScrollView () {
			EndGroup ();
		}

		/// <summary>
		/// Splits position into xCount columns and as many rows as the texts need; a click gives the
		/// cell's index.
		/// </summary>
		public static int SelectionGrid (Rect position, int selected, string[] texts, int xCount) {
			int rows = (texts.Length + xCount - 1) / xCount;
			float width = position.width / xCount, height = position.height / Math.Max (rows, 1);
			for (int i = 0; i < texts.Length; i++) {
				Rect cell = new Rect (position.x + i % xCount * width, position.y + i / xCount * height, width, height);
				if (Click (Draw ("SelectionGrid", cell, texts[i], skin.GetStyle ("button")))) {
					selected = i;
				}
			}
			return selected;
		}
	}

	/// <summary>
	/// Places its controls in a fixed flow inside an area: a row of fixed height each, side by side
	/// between BeginHorizontal and EndHorizontal.
	/// </summary>
	public class GUILayout {
		/// <summary>
		/// Every control here is a fixed 20 high, and 100 wide inside a row; Unity sizes them from
		/// their content and style.
		/// </summary>
		const float rowHeight = 20, columnWidth = 100;

		static Rect Next () {
			GUI.Group area = GUI.Top;
			if (area.horizontal) {
				area.cursorX += columnWidth;
				return new Rect (area.cursorX - columnWidth, area.cursorY, columnWidth, rowHeight);
			}
			area.cursorY += rowHeight;
			return new Rect (0, area.cursorY - rowHeight, area.width, rowHeight);
		}

		public static void BeginArea (Rect screenRect, GUIStyle style) {
			BeginArea (screenRect, "", style);
		}

		public static void BeginArea (Rect screenRect, string text, GUIStyle style) {
			GUI.Draw ("Area", screenRect, text, style);
			GUI.BeginGroup (screenRect, new Vector2 (0, 0));
		}

		public static void EndArea () {
			GUI.EndGroup ();
		}

		public static void BeginHorizontal () {
			GUI.Top.horizontal = true;
			GUI.Top.cursorX = 0;
		}

		public static void EndHorizontal () {
			GUI.Top.horizontal = false;
			GUI.Top.cursorY += rowHeight;
		}

		public static void Label (string text) {
			Label (text, GUI.skin.GetStyle ("label"));
		}

		public static void Label (string text, GUIStyle style) {
			GUI.Draw ("Label", Next (), text, style);
		}

		public static bool Button (string text) {
			return Button (text, GUI.skin.GetStyle ("button"));
		}

		public static bool Button (string text, GUIStyle style) {
			return GUI.Click (GUI.Draw ("Button", Next (), text, style));
		}

		public static float HorizontalSlider (float value, float leftValue, float rightValue) {
			return GUI.Slide (GUI.Draw ("HorizontalSlider", Next (), value.ToString (), GUI.skin.GetStyle ("horizontalslider")), value, leftValue, rightValue);
		}
	}
}
