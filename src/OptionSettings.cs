/*
 * Immediate-mode options panel that Unity redraws on every GUI event. It has a volume slider, a
 * label naming the current quality level, Decrease and Increase buttons that step the quality
 * level, and a save button. Each part lays itself out in its own fixed pixel rectangle styled with
 * sliderStyle, so the positions do not scale with screen size.
 */
using UnityEngine;

public class OptionSettings : MonoBehaviour
{
	public GUIStyle sliderStyle;

	public QualitySettings quality;


	void OnGUI ()
	{
		VolumeControl ();
		Qualities ();
		QualityControl ();
		Buttons ();
	}

	void VolumeControl ()
	{
		GUILayout.BeginArea (new Rect (120, 250, 120, 120), sliderStyle);
		GUILayout.Label ("VOLUME", sliderStyle);
		// The slider reads and writes AudioListener.volume in the range 0 to 1, so a change
		// applies to all audio at once and is not stored in PlayerPrefs.
		AudioListener.volume = GUILayout.HorizontalSlider (AudioListener.volume, 0, 1);
		GUILayout.EndArea ();
	}

	void Buttons ()
	{
		GUILayout.BeginArea (new Rect (160, 550, 120, 120), sliderStyle);
		GUILayout.Button ("Save settings");
		GUILayout.EndArea ();
	}


	void Qualities ()
	{

		// Only the six named levels get a label; any other value draws nothing.
		switch (QualitySettings.currentLevel) {

	case QualityLevel.Fastest :
			GUILayout.BeginArea (new Rect (760, 200, 220, 220), sliderStyle);
		GUILayout.Label ("Fastest", sliderStyle);
		GUILayout.EndArea ();
			break;

		case QualityLevel.Fast :
			GUILayout.BeginArea (new Rect (760, 200, 220, 220), sliderStyle);
			GUILayout.Label ("Fast", sliderStyle);
			GUILayout.EndArea ();
			break;


		case QualityLevel.Simple :
			GUILayout.BeginArea (new Rect (760, 200, 220, 220), sliderStyle);
			GUILayout.Label ("Simple", sliderStyle);
			GUILayout.EndArea ();
			break;

		case QualityLevel.Good :
			GUILayout.BeginArea (new Rect (760, 200, 220, 220), sliderStyle);
			GUILayout.Label ("Good", sliderStyle);
			GUILayout.EndArea ();
			break;

		case QualityLevel.Beautiful :
			GUILayout.BeginArea (new Rect (760, 200, 220, 220), sliderStyle);
			GUILayout.Label ("Beautiful", sliderStyle);
			GUILayout.EndArea ();
			break;

		case QualityLevel.Fantastic :
			GUILayout.BeginArea (new Rect (760, 200, 220, 220), sliderStyle);
			GUILayout.Label ("Fantastic", sliderStyle);
			GUILayout.EndArea ();
			break;
		}
	}

	void QualityControl ()
	{
		GUILayout.BeginArea (new Rect (720, 200, 220, 120), sliderStyle);
		GUILayout.Label (" ", sliderStyle);

		GUILayout.BeginHorizontal ();
		// Each click steps one quality level. Qualities runs earlier in OnGUI, so the label shows
		// the new level from the next GUI event.
		if (GUILayout.Button ("Decrease")) {
			QualitySettings.DecreaseLevel ();
		}

		if (GUILayout.Button ("Increase")) {
			QualitySettings.IncreaseLevel ();
		}
		GUILayout.EndHorizontal (); 
		GUILayout.EndArea ();
	}

}
