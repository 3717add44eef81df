using UnityEngine;
using Xunit;

public class SettingsTests : Scene {
	[Fact]
	public void OptionSettings_VolumeAndQuality () {
		GameObject panel = new GameObject ("Options");
		panel.AddComponent<OptionSettings> ().sliderStyle = new GUIStyle ();
		GUI.Shown volume = Show (panel).Find (c => c.kind == "HorizontalSlider");
		// A click three quarters along the slider sets the volume to 0.75. Pressing the plain
		// button then steps quality down from the fixture's Good to Simple.
		Click (panel, volume.rect.x + volume.rect.width * 0.75f, volume.rect.y + 1);
		Assert.Equal (0.75f, AudioListener.volume);
		Press (panel, "button");
		Assert.Equal (QualityLevel.Simple, QualitySettings.currentLevel);
		Assert.Contains (Show (panel), c => c.text == "Simple");
		GUI.Shown increase = Show (panel).Find (c => c.text == "Increase");
		// The Increase rect is taken once, so both clicks hit the same spot; together they take
		// Simple to Beautiful.
		Click (panel, increase.rect.x + 1, increase.rect.y + 1);
		Click (panel, increase.rect.x + 1, increase.rect.y + 1);
		Assert.Equal (QualityLevel.Beautiful, QualitySettings.currentLevel);
	}

	[Fact]
	public void SaveData_ComesBackWhole () {
		GameConfig conf = new GameConfig ();
		conf.playerName = "Ann";
		conf.score = 7;
		conf.maxLevel = 4;
		conf.volumeLevel = 0.25f;
		conf.toggleBool2 = 1;
		conf.Minute = 2;
		conf.timeLeft = 30;
		conf.MaxPlayerNo = 3;
		conf.CurrentPlayer = 2;
		DataPersistance data = new DataPersistance ();
		data.SaveInfo (conf);
		GameConfig loaded = data.LoadInfo ();
		Assert.Equal ("Ann", PlayerPrefs.GetString ("name3"));
		// Reflection covers every public field, so a field added to GameConfig but not saved fails
		// here.
		foreach (System.Reflection.FieldInfo field in typeof (GameConfig).GetFields ()) {
			Assert.Equal (field.GetValue (conf), field.GetValue (loaded));
		}
	}
}
