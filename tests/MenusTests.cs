/*
 * Starts the Menus script on a menu object over a fresh copy of the assets and works it through
 * the GUI as clicks would. It checks the script's fields, PlayerPrefs, the level loaded, the quit
 * flag and the config file it writes. xUnit makes a new instance for each test, so each test gets
 * its own copy from CopyAssets and its own menu object. Dispose deletes that copy afterwards,
 * dropping any edited config or added profile. Tests that change the files do so before StartMenu
 * when Start must read the change.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenusTests : Scene, System.IDisposable {
	string assets = CopyAssets ();
	GameObject go = new GameObject ("Menu");
	Menus menus;

	string ConfigFile { get { return assets + "/GameData/Config/Config.xml"; } }

	public void Dispose () {
		Directory.Delete (assets, true);
	}

	void StartMenu () {
		// Set before the component is added and Start is sent, so Start reads this test's copy.
		Application.dataPath = assets;
		menus = go.AddComponent<Menus> ();
		go.AddComponent<FadeIn> ();
		menus.profileSkin = new GUISkin ();
		menus.optionsSkin = new GUISkin ();
		menus.singlePlayerSkin = new GUISkin ();
		menus.mainMenuSkin = new GUISkin ();
		go.SendMessage ("Start");
	}

	[Fact]
	public void Start_ReadsLayoutProfileAndConfig () {
		// Each Replace matches an element's opening tag and old value. The shipped config must
		// therefore hold AO false, Volume 1 and FFBForce 1, or the new values never reach Start.
		File.WriteAllText (ConfigFile, File.ReadAllText (ConfigFile).Replace ("<AO>false", "<AO>true").Replace ("<Volume>1", "<Volume>0.25").Replace ("<FFBForce>1", "<FFBForce>0.5"));
		StartMenu ();
		Assert.True (menus.aoToggle);
		Assert.Equal (0.25f, AudioListener.volume);
		Assert.Equal (0.5f, menus.ffbForce);
		Assert.Equal ("Player", menus.plrName);
		// SINGLEPLAYER_OFF lies at 810,300 in the window, which lies at 1,1 on a 1920x1080 screen.
		Assert.Equal (new Rect (811, 301, 300, 80), Find (Show (go), "SINGLEBUTTON").rect);
	}

	[Fact]
	public void ProfileButton_ShowsTheShippedProfile () {
		StartMenu ();
		Press (go, "PROFILEBUTTON");
		Assert.Contains (Show (go), c => c.kind == "TextField" && c.text == "Player");
	}

	[Fact]
	public void Screens_OpenAndGoBack_ExitQuits () {
		StartMenu ();
		Press (go, "SINGLEBUTTON");
		Assert.True (menus.singlePlayerEnabled);
		Press (go, "BACKBUTTON");
		Press (go, "PROFILEBUTTON");
		Assert.True (menus.profileEnabled);
		Press (go, "BACKBUTTON");
		Press (go, "OPTIONSBUTTON");
		Assert.True (menus.optionsEnabled);
		Press (go, "OPTBACKBUTTON");
		Assert.False (menus.singlePlayerEnabled || menus.profileEnabled || menus.optionsEnabled);
		Press (go, "MULTIBUTTON");
		Assert.True (menus.mainEnabled);
		Assert.False (Application.quitRequested);
		Press (go, "EXITBUTTON");
		Assert.True (Application.quitRequested);
	}

	[Fact]
	public void SinglePlayer_RaisedLapsReachTheRace () {
		StartMenu ();
		Press (go, "SINGLEBUTTON");
		// Laps start at 1, so two right arrows give 3. The 2 stored for opponents and grid after
		// one right arrow each shows that they also start at 1.
		Press (go, "LAPRIGHT");
		Press (go, "LAPRIGHT");
		Press (go, "OPPONENTRIGHT");
		Press (go, "GRIDRIGHT");
		Assert.Contains (Show (go), c => c.style == "LAPAREA" && c.text == "3");
		Press (go, "STARTBUTTON");
		Assert.Equal (3, PlayerPrefs.GetFloat ("Lap count"));
		Assert.Equal (2, PlayerPrefs.GetFloat ("OpponentCount"));
		Assert.Equal (2, PlayerPrefs.GetFloat ("GridPosition"));
		Assert.Equal ("Keimola_with_AI", Application.loadedLevelName);
	}

	[Fact]
	public void SinglePlayer_StartWithNoArrowGivesOneLap () {
		StartMenu ();
		Press (go, "SINGLEBUTTON");
		Press (go, "STARTBUTTON");
		Assert.Equal (1, PlayerPrefs.GetFloat ("Lap count"));
	}

	[Fact]
	public void SinglePlayer_CountsNeverGoBelowOne () {
		StartMenu ();
		Press (go, "SINGLEBUTTON");
		// Laps go from 1 to 2 and back to 1, where the second left is refused; opponents and grid,
		// already at 1, stay there.
		Press (go, "LAPRIGHT");
		Press (go, "LAPLEFT");
		Press (go, "LAPLEFT");
		Press (go, "OPPONENTLEFT");
		Press (go, "GRIDLEFT");
		Assert.Equal (new float[] { 1, 1, 1 }, new float[] { menus.laps, menus.opponents, menus.gridPos });
		Assert.Equal (1, PlayerPrefs.GetFloat ("Lap count"));
	}

	[Fact]
	public void Profiles_ChosenInTheGridAndLoaded () {
		// A second profile file beside the shipped one makes two cells in the profile grid.
		File.WriteAllText (assets + "/GameData/Profiles/Second.xml", "<profile><name>Ann</name><nick>Ace</nick><nationality>Sweden</nationality><wins>7</wins><racesdone>9</racesdone><lapsdone>60</lapsdone></profile>");
		StartMenu ();
		Press (go, "PROFILEBUTTON");
		// Load before any choice reloads the profile shown at start.
		string first = menus.plrName;
		Press (go, "LOADBUTTON");
		Assert.Equal (first, menus.plrName);
		Rect cell = Show (go).Find (c => c.kind == "SelectionGrid" && c.text == "Second").rect;
		Assert.Equal (2, GUI.shown.FindAll (c => c.kind == "SelectionGrid").Count);
		// One pixel in from the cell's corner lies inside it, since Rect.Contains includes the
		// left and top edges.
		Click (go, cell.x + 1, cell.y + 1);
		Press (go, "LOADBUTTON");
		Assert.Equal (new[] { "Ann", "Ace", "Sweden", "7", "9", "60" }, new[] { menus.plrName, menus.plrNick, menus.plrNationality, menus.plrWins, menus.plrRacesDone, menus.plrLapsDone });
		Assert.Contains (Show (go), c => c.kind == "TextField" && c.text == "Ann");
	}

	[Fact]
	public void Options_TogglesSlidersSaveLoadAndQuality () {
		StartMenu ();
		Press (go, "OPTIONSBUTTON");
		string[] toggles = { "AOEFFECT", "SUNSHAFT", "SUNFLARE", "DRIVERHANDS", "STEERINGWHEEL", "MIRRORS", "FPSCOUNTER", "TACHOGAUGE", "SPEEDOGAUGE", "GEARDISPLAY", "SPEEDDISPLAY", "RACEPOSITION", "LAPCOUNTER", "CURRENTTIME", "TOTALTIME", "BESTTIME", "FFBSTRENGHT" };
		foreach (string toggle in toggles) {
			Press (go, toggle);
		}
		Assert.True (menus.aoToggle && menus.mirrorsToggle && menus.bestTimeToggle && menus.ffbStrenghtToggle);
		// The five bars lie in that order, each 600 wide, from x 1000 of the window.
		foreach (GUI.Shown bar in Show (go).FindAll (c => c.kind == "HorizontalSlider")) {
			// A click a quarter along, say 150 of a 600-wide bar, makes GUI.Slide give left +
			// (right − left) × 0.25. All five values reading 0.25 means each bar runs from 0 to 1,
			// shown as "25%".
			Click (go, bar.rect.x + bar.rect.width / 4, bar.rect.y + 1);
		}
		Assert.Equal (new float[] { 0.25f, 0.25f, 0.25f, 0.25f, 0.25f }, new float[] { AudioListener.volume, menus.ffbForce, menus.throttleSensAmount, menus.brakeSensAmount, menus.steeringSensAmount });
		Assert.Equal (5, Show (go).FindAll (c => c.text == "25%").Count);

		Press (go, "SAVEBUTTON");
		string saved = File.ReadAllText (ConfigFile);
		Assert.Contains ("<AO>true</AO>", saved);
		Assert.Contains ("<FFB>true</FFB><Volume>0.25</Volume><FFBForce>0.25</FFBForce>", saved);
		// AO and volume are changed away from what was saved, so the load must bring back true and
		// 0.25 from the file.
		Press (go, "AOEFFECT");
		AudioListener.volume = 1;
		Press (go, "LOADBUTTON");
		Assert.True (menus.aoToggle);
		Assert.Equal (0.25f, AudioListener.volume);

		// From Good, one left gives Simple; two rights then go to Good and on to Beautiful.
		Press (go, "ARROWLEFT");
		Assert.Equal (QualityLevel.Simple, QualitySettings.currentLevel);
		Assert.Contains (Show (go), c => c.text == "Simple");
		Press (go, "ARROWRIGHT");
		Press (go, "ARROWRIGHT");
		Assert.Equal (QualityLevel.Beautiful, QualitySettings.currentLevel);
	}

	[Fact]
	public void Options_EmptyConfigKeepsCurrentValues () {
		StartMenu ();
		Press (go, "OPTIONSBUTTON");
		Press (go, "AOEFFECT");
		// The file is emptied after AO was switched on; the load must leave aoToggle true and
		// volume at 1 rather than reset them.
		File.WriteAllText (ConfigFile, "");
		Press (go, "LOADBUTTON");
		Assert.True (menus.aoToggle);
		Assert.Equal (1, AudioListener.volume);
	}
}
