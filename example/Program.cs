// Plays the engine's part for the main menu scene: builds the menu object, starts it, then takes each
// line "X Y" of standard input as a click at that point of a 1920x1080 screen. After each click it
// prints what the menu shows and the level loaded, if one was.
using System;
using UnityEngine;

GameObject menu = new GameObject ("Menu");
Menus menus = menu.AddComponent<Menus> ();
menu.AddComponent<FadeIn> ();
menus.profileSkin = new GUISkin ();
menus.optionsSkin = new GUISkin ();
menus.singlePlayerSkin = new GUISkin ();
menus.mainMenuSkin = new GUISkin ();
menu.SendMessage ("Start");
Show ();

string line;
while (!Application.quitRequested && (line = Console.ReadLine ()) != null) {
	string[] point = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	Console.WriteLine ("> click " + line);
	Event.current = new Event ();
	Event.current.type = EventType.MouseUp;
	Event.current.mousePosition = new Vector2 (float.Parse (point[0]), float.Parse (point[1]));
	Pass ();
	Show ();
}

// Like the engine, an exception in a script is printed and the scene goes on.
void Pass () {
	try {
		menu.SendMessage ("OnGUI");
	} catch (Exception e) {
		Console.WriteLine (e);
	}
	Event.current = new Event ();
}

void Show () {
	GUI.shown.Clear ();
	Pass ();
	foreach (GUI.Shown c in GUI.shown) {
		Console.WriteLine ("{0} {1} \"{2}\" at {3} {4} {5}x{6}", c.kind, c.style, c.text, c.rect.x, c.rect.y, c.rect.width, c.rect.height);
	}
	if (Application.loadedLevelName != "") {
		Console.WriteLine ("Level loaded: " + Application.loadedLevelName);
	}
}
