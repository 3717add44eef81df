/*
 * Drives the game's front-end menus with Unity's immediate-mode GUI: a main menu, a profile
 * screen, an options screen and a single-player race setup. Start reads a layout XML into
 * MainMenuData and turns its entries into Rects. It then lists the profile XML files and reads the
 * first one, and loads the config XML into the option fields. Start must run before OnGUI, because
 * every window reads those Rects and mainMenuData. OnGUI scales all drawing from a 1920x1080
 * layout to the current screen and draws a window for each enabled screen flag; buttons switch
 * screens by flipping those flags. Option values go back to disk through SaveData and CreateXML,
 * and race settings go to PlayerPrefs before a race scene is loaded.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;

public class Menus : MonoBehaviour
{
	/// <summary>
	/// profileSkin styles both the main and the profile windows; optionsSkin and singlePlayerSkin
	/// are switched in only for their own windows. Every style name passed to GetStyle must exist
	/// in the skin active for that window.
	/// </summary>
	public GUISkin profileSkin, optionsSkin, singlePlayerSkin, mainMenuSkin;
	/// <summary>
	/// All Rect fields are in the 1920x1080 layout space of MAINMENU.xml. OnGUI's matrix scales
	/// them to the screen, so they are built once in Start and never recomputed on resize.
	/// </summary>
	Rect singleButt;
	Rect multiButt;
	Rect profileButt;
	Rect optionsButt;
	Rect exitButt;
	Rect mainMenuButts;
	Rect mainMenuBG;
	Rect titlePic;
	Rect singleplayerMenu, _Save, _Load, _Exit, _SaveMSG, _LoadMSG;
	Rect profileMenuArea;
	Rect optionsMenuArea;
	Rect optBackButt, optLoadButt, optSaveButt;
	Rect loadButt, saveButt, newButt, backButt, recordsButt;
	Rect profileList, winsArea, lapsDoneArea, racesDoneArea, playerNameArea, playerNickArea, nationalityArea;
	Rect aoEffect;
	Rect sunShaftEffect;
	Rect sunFlareEffect;
	Rect driverHands;
	Rect steeringWheel;
	Rect mirrors;
	Rect fpsCounter;
	Rect tachoGauge;
	Rect speedoGauge;
	Rect gearDisplay;
	Rect speedDisplay;
	Rect racePosition;
	Rect lapCounter;
	Rect currentTime;
	Rect totalTime;
	Rect bestTime;
	Rect steerSens;
	Rect brakeSens;
	Rect throttleSens;
	Rect ffbStrenght;
	Rect volume;
	/// <summary>
	/// The options sliders keep these between 0 and 1. ffbForce is also written to and read from
	/// the config file, while the three sensitivity amounts exist only in memory because ConfigData
	/// has no field for them.
	/// </summary>
	public float ffbForce = 1;
	public float throttleSensAmount = 1;
	public float brakeSensAmount = 1;
	public float steeringSensAmount = 1;
	Rect arrowLeft;
	Rect arrowRight;
	Rect carLeft, carRight, carName, carPic;
	Rect gridLeft, gridRight, gridArea;
	Rect lapLeft, lapRight, lapArea;
	Rect opponentsLeft, opponentsRight, opponentsArea;
	Rect trackLeft, trackRight, trackName, trackPic;
	Rect singleStartButt;
	Rect singleBackButt;
	
	bool _ShouldSave;
	bool _ShouldLoad;
	bool _SwitchSave;
	bool _SwitchLoad;

	/// <summary>
	/// Each folder path ends in a slash because the file name is appended directly, with no
	/// separator added.
	/// </summary>
	string _FileLocation, _FileName;
	string _ConfigFileLocation, _ConfigFileName;
	string _ProfilesLocation, playerProfile;
	string _profileMenuLocation, _profileMenuFileName;

	/// <summary>
	/// Filled once in Start from the layout file. _maindata keeps the raw XML text it was
	/// deserialized from.
	/// </summary>
	MainMenuData mainMenuData;
	string _maindata;
	/// <summary>
	/// The config object is filled by LoadConfigXML and copied into by the options Save button.
	/// _savedata holds the last config XML text read from or written to disk.
	/// </summary>
	SaveData saveData;
	string _savedata;
	public Vector2 scrollPosition;
	/// <summary>
	/// plrProfiles holds full file paths. filenames holds the same entries without folder or
	/// extension, in the same order; it feeds the selection grid and is used to rebuild each path.
	/// </summary>
	public string[] plrProfiles;
	public List<string> filenames;

	/// <summary>
	/// Row height in layout pixels for each profile in the scroll list. The scrolled content is
	/// lineSize times the profile count, so 4 profiles give 4 * 45 = 180.
	/// </summary>
	float lineSize = 45;
	/// <summary>
	/// Index into filenames used by the Load button. It starts at the first profile, the one
	/// plrProfile shows on startup.
	/// </summary>
	public int profileGridInt = 0;
	/// <summary>
	/// Text exactly as read from the profile XML. These fields are not cleared between loads, so a
	/// profile that lacks a tag keeps the previous profile's value.
	/// </summary>
	public string plrName, plrNick, plrNationality, plrRacesDone, plrLapsDone, plrWins; 
	/// <summary>
	/// element holds the name of the most recent element start seen by the profile reader, and
	/// decides which field the next text node goes to.
	/// </summary>
	string element, plrProfileName;

	/// <summary>
	/// Screen flags. Each window draws its content only while its flag is true. Every button switch
	/// clears one flag and sets another, so one screen shows at a time.
	/// </summary>
	public bool mainEnabled;
	public bool profileEnabled;
	public bool optionsEnabled;
	public bool singlePlayerEnabled;
	public bool multiPlayerEnabled;
	/// <summary>
	/// One toggle per ConfigData bool; LoadConfigXML and the options Save button copy them one to
	/// one in both directions.
	/// </summary>
	public bool aoToggle;
	public bool sunShaftToggle;
	public bool sunFlareToggle;
	public bool driverHandsToggle;
	public bool steeringWheelToggle;
	public bool mirrorsToggle;
	public bool fpsCounterToggle;
	public bool tachoGaugeToggle;
	public bool speedoGaugeToggle;
	public bool gearDisplayToggle;
	public bool speedDisplayToggle;
	public bool racePositionToggle;
	public bool lapCounterToggle;
	public bool currentTimeToggle;
	public bool totalTimeToggle;
	public bool bestTimeToggle;
	public bool ffbStrenghtToggle;

	FadeIn fadein;

	/// <summary>
	/// Reference resolution that the layout file is authored in; OnGUI divides the real screen size
	/// by these values.
	/// </summary>
	float orgWidth = 1920f;
	float orgHeight = 1080f;
	Vector3 scale;

	/// <summary>
	/// Race settings stepped by the single-player arrows. The left buttons stop at 1 and the right
	/// buttons have no upper limit. The string next to each value is the text shown in its count
	/// label, refreshed only when an arrow changes the value.
	/// </summary>
	public float laps = 1;
	string lapnumber;

	public float opponents = 1;
	string opponentnumber;

	public float gridPos = 1;
	string gridnumber;

	// Use this for initialization
	void Start () 
	{
		// The Main Menu is enable by default
		mainEnabled = true;
		// GetComponent returns null when no FadeIn sits on the same GameObject.
		fadein = GetComponent<FadeIn>();

		// Main menu data file location and name
		_FileLocation = Application.dataPath + "/GameData/Menus/main/";
		_FileName = "MAINMENU.xml";

		// Load and convert the main menu xml to a string where it can be used. 
		mainMenuData = new MainMenuData();
		// Must run before any Rect below is built, since each one reads mainMenuData. If the file
		// is empty, the object keeps its default entries: every struct is all zeros and so is
		// every Rect.
		mainDataValues();

		// Rect parameters are read from the xml file and created
		titlePic = new Rect(mainMenuData.TITLE.posX, mainMenuData.TITLE.posY, mainMenuData.TITLE.sizeX, mainMenuData.TITLE.sizeY );
		// The background's position is the screen size divided by its own size. With a 1920 screen
		// width and a sizeX of 1920 the x is 1; at 1280 wide it is about 0.67. A sizeX or sizeY of
		// zero gives an infinite position.
		mainMenuBG = new Rect(Screen.width / mainMenuData.BACKGROUND.sizeX, Screen.height / mainMenuData.BACKGROUND.sizeY , mainMenuData.BACKGROUND.sizeX, mainMenuData.BACKGROUND.sizeY);
		mainMenuButts = new Rect(mainMenuData.MAINMENU.posX, mainMenuData.MAINMENU.posY, mainMenuData.MAINMENU.sizeX, mainMenuData.MAINMENU.sizeY );
		singleButt = new Rect(mainMenuData.SINGLEPLAYER_OFF.posX, mainMenuData.SINGLEPLAYER_OFF.posY, mainMenuData.SINGLEPLAYER_OFF.sizeX, mainMenuData.SINGLEPLAYER_OFF.sizeY );
		multiButt = new Rect(mainMenuData.MULTIPLAYER_OFF.posX, mainMenuData.MULTIPLAYER_OFF.posY, mainMenuData.MULTIPLAYER_OFF.sizeX, mainMenuData.MULTIPLAYER_OFF.sizeY );
		profileButt = new Rect(mainMenuData.PROFILE_OFF.posX, mainMenuData.PROFILE_OFF.posY, mainMenuData.PROFILE_OFF.sizeX, mainMenuData.PROFILE_OFF.sizeY );
		optionsButt = new Rect(mainMenuData.OPTIONS_OFF.posX, mainMenuData.OPTIONS_OFF.posY, mainMenuData.OPTIONS_OFF.sizeX, mainMenuData.OPTIONS_OFF.sizeY );
		exitButt = new Rect(mainMenuData.EXIT_OFF.posX, mainMenuData.EXIT_OFF.posY, mainMenuData.EXIT_OFF.sizeX, mainMenuData.EXIT_OFF.sizeY );

		//------------------------------------------------------------------------------------------------------------------------

		// Profile menu items and locations
		profileEnabled = false;
		_ProfilesLocation = Application.dataPath + "/GameData/Profiles/";
		// Reads the first listed profile, so the profile screen has values to show before Load is
		// ever pressed. This needs _ProfilesLocation set on the line above.
		plrProfile();

		profileMenuArea = new Rect(mainMenuData.PROFILEMENU.posX, mainMenuData.PROFILEMENU.posY, mainMenuData.PROFILEMENU.sizeX, mainMenuData.PROFILEMENU.sizeY);
		loadButt = new Rect(mainMenuData.LOAD_OFF.posX, mainMenuData.LOAD_OFF.posY, mainMenuData.LOAD_OFF.sizeX, mainMenuData.LOAD_OFF.sizeY);
		saveButt = new Rect(mainMenuData.SAVE_OFF.posX, mainMenuData.SAVE_OFF.posY, mainMenuData.SAVE_OFF.sizeX, mainMenuData.SAVE_OFF.sizeY);
		newButt = new Rect(mainMenuData.NEW_OFF.posX, mainMenuData.NEW_OFF.posY, mainMenuData.NEW_OFF.sizeX, mainMenuData.NEW_OFF.sizeY);
		backButt = new Rect(mainMenuData.BACK_OFF.posX, mainMenuData.BACK_OFF.posY, mainMenuData.BACK_OFF.sizeX, mainMenuData.BACK_OFF.sizeY);
		recordsButt = new Rect(mainMenuData.RECORDS_OFF.posX, mainMenuData.RECORDS_OFF.posY, mainMenuData.RECORDS_OFF.sizeX, mainMenuData.RECORDS_OFF.sizeY);
		profileList = new Rect(mainMenuData.SCROLLAREA_PROFILES.posX, mainMenuData.SCROLLAREA_PROFILES.posY, mainMenuData.SCROLLAREA_PROFILES.sizeX, mainMenuData.SCROLLAREA_PROFILES.sizeY);
		winsArea = new Rect(mainMenuData.AREA_WINS.posX, mainMenuData.AREA_WINS.posY, mainMenuData.AREA_WINS.sizeX, mainMenuData.AREA_WINS.sizeY);
		lapsDoneArea = new Rect(mainMenuData.AREA_LAPSDONE.posX, mainMenuData.AREA_LAPSDONE.posY, mainMenuData.AREA_LAPSDONE.sizeX, mainMenuData.AREA_LAPSDONE.sizeY);
		racesDoneArea = new Rect(mainMenuData.AREA_RACESDONE.posX, mainMenuData.AREA_RACESDONE.posY, mainMenuData.AREA_RACESDONE.sizeX, mainMenuData.AREA_RACESDONE.sizeY);
		playerNameArea = new Rect(mainMenuData.AREA_PLAYERNAME.posX, mainMenuData.AREA_PLAYERNAME.posY, mainMenuData.AREA_PLAYERNAME.sizeX, mainMenuData.AREA_PLAYERNAME.sizeY);
		playerNickArea = new Rect(mainMenuData.AREA_PLAYERNICK.posX, mainMenuData.AREA_PLAYERNICK.posY, mainMenuData.AREA_PLAYERNICK.sizeX, mainMenuData.AREA_PLAYERNICK.sizeY);
		nationalityArea = new Rect(mainMenuData.AREA_NATIONALITY.posX, mainMenuData.AREA_NATIONALITY.posY, mainMenuData.AREA_NATIONALITY.sizeX, mainMenuData.AREA_NATIONALITY.sizeY);

		//------------------------------------------------------------------------------------------------------------------------

		// Config file data and code
		_ConfigFileLocation = Application.dataPath + "/GameData/Config/";
		_ConfigFileName = "Config.xml";
		// Starts as a fresh object so the options Save button has something to fill even when the
		// config file is empty. LoadConfigXML replaces it whenever the file has content.
		saveData = new SaveData();
		// Overwrites the toggle defaults, AudioListener.volume and ffbForce with the saved values
		// before the option Rects are built.
		LoadConfigXML();
		
		aoEffect = new Rect(mainMenuData.AOEFFECT_OFF.posX, mainMenuData.AOEFFECT_OFF.posY, mainMenuData.AOEFFECT_OFF.sizeX, mainMenuData.AOEFFECT_OFF.sizeY);
		sunShaftEffect = new Rect(mainMenuData.SUNSHAFT_OFF.posX, mainMenuData.SUNSHAFT_OFF.posY, mainMenuData.SUNSHAFT_OFF.sizeX, mainMenuData.SUNSHAFT_OFF.sizeY);
		sunFlareEffect = new Rect(mainMenuData.SUNFLARE_OFF.posX, mainMenuData.SUNFLARE_OFF.posY, mainMenuData.SUNFLARE_OFF.sizeX, mainMenuData.SUNFLARE_OFF.sizeY);
		driverHands = new Rect(mainMenuData.DRIVERHANDS_OFF.posX, mainMenuData.DRIVERHANDS_OFF.posY, mainMenuData.DRIVERHANDS_OFF.sizeX, mainMenuData.DRIVERHANDS_OFF.sizeY);
		steeringWheel = new Rect(mainMenuData.STEERINGWHEEL_OFF.posX, mainMenuData.STEERINGWHEEL_OFF.posY, mainMenuData.STEERINGWHEEL_OFF.sizeX, mainMenuData.STEERINGWHEEL_OFF.sizeY);
		mirrors = new Rect(mainMenuData.MIRRORS_OFF.posX, mainMenuData.MIRRORS_OFF.posY, mainMenuData.MIRRORS_OFF.sizeX, mainMenuData.MIRRORS_OFF.sizeY);
		fpsCounter = new Rect(mainMenuData.FPSCOUNTER_OFF.posX, mainMenuData.FPSCOUNTER_OFF.posY, mainMenuData.FPSCOUNTER_OFF.sizeX, mainMenuData.FPSCOUNTER_OFF.sizeY);
		tachoGauge = new Rect(mainMenuData.TACHOGAUGE_OFF.posX, mainMenuData.TACHOGAUGE_OFF.posY, mainMenuData.TACHOGAUGE_OFF.sizeX, mainMenuData.TACHOGAUGE_OFF.sizeY);
		speedoGauge = new Rect(mainMenuData.SPEEDOGAUGE_OFF.posX, mainMenuData.SPEEDOGAUGE_OFF.posY, mainMenuData.SPEEDOGAUGE_OFF.sizeX, mainMenuData.SPEEDOGAUGE_OFF.sizeY);
		gearDisplay = new Rect(mainMenuData.GEARDISPLAY_OFF.posX, mainMenuData.GEARDISPLAY_OFF.posY, mainMenuData.GEARDISPLAY_OFF.sizeX, mainMenuData.GEARDISPLAY_OFF.sizeY);
		speedDisplay = new Rect(mainMenuData.SPEEDDISPLAY_OFF.posX, mainMenuData.SPEEDDISPLAY_OFF.posY, mainMenuData.SPEEDDISPLAY_OFF.sizeX, mainMenuData.SPEEDDISPLAY_OFF.sizeY);
		racePosition = new Rect(mainMenuData.RACEPOSITION_OFF.posX, mainMenuData.RACEPOSITION_OFF.posY, mainMenuData.RACEPOSITION_OFF.sizeX, mainMenuData.RACEPOSITION_OFF.sizeY);
		lapCounter = new Rect(mainMenuData.LAPCOUNTER_OFF.posX, mainMenuData.LAPCOUNTER_OFF.posY, mainMenuData.LAPCOUNTER_OFF.sizeX, mainMenuData.LAPCOUNTER_OFF.sizeY);
		currentTime = new Rect(mainMenuData.CURRENTTIME_OFF.posX, mainMenuData.CURRENTTIME_OFF.posY, mainMenuData.CURRENTTIME_OFF.sizeX, mainMenuData.CURRENTTIME_OFF.sizeY);
		totalTime = new Rect(mainMenuData.TOTALTIME_OFF.posX, mainMenuData.TOTALTIME_OFF.posY, mainMenuData.TOTALTIME_OFF.sizeX, mainMenuData.TOTALTIME_OFF.sizeY);
		bestTime = new Rect(mainMenuData.BESTTIME_OFF.posX, mainMenuData.BESTTIME_OFF.posY, mainMenuData.BESTTIME_OFF.sizeX, mainMenuData.BESTTIME_OFF.sizeY);

		optBackButt = new Rect(mainMenuData.OPT_BACK_OFF.posX, mainMenuData.OPT_BACK_OFF.posY, mainMenuData.OPT_BACK_OFF.sizeX, mainMenuData.OPT_BACK_OFF.sizeY);
		optionsMenuArea = new Rect(mainMenuData.OPTIONSMENU.posX, mainMenuData.OPTIONSMENU.posY, mainMenuData.OPTIONSMENU.sizeX, mainMenuData.OPTIONSMENU.sizeY);
		optLoadButt = new Rect(mainMenuData.OPT_LOAD_OFF.posX, mainMenuData.OPT_LOAD_OFF.posY, mainMenuData.OPT_LOAD_OFF.sizeX, mainMenuData.OPT_LOAD_OFF.sizeY);
		optSaveButt = new Rect(mainMenuData.OPT_SAVE_OFF.posX, mainMenuData.OPT_SAVE_OFF.posY, mainMenuData.OPT_SAVE_OFF.sizeX, mainMenuData.OPT_SAVE_OFF.sizeY);
		arrowLeft = new Rect(mainMenuData.ARROWLEFT_OFF.posX, mainMenuData.ARROWLEFT_OFF.posY, mainMenuData.ARROWLEFT_OFF.sizeX, mainMenuData.ARROWLEFT_OFF.sizeY);
		arrowRight = new Rect(mainMenuData.ARROWRIGHT_OFF.posX, mainMenuData.ARROWRIGHT_OFF.posY, mainMenuData.ARROWRIGHT_OFF.sizeX, mainMenuData.ARROWRIGHT_OFF.sizeY);
		ffbStrenght = new Rect(mainMenuData.FFB_OFF.posX, mainMenuData.FFB_OFF.posY, mainMenuData.FFB_OFF.sizeX, mainMenuData.FFB_OFF.sizeY);

		//------------------------------------------------------------------------------------------------------------------------

		// Single player menu
		singleplayerMenu = new Rect(mainMenuData.SINGLEPLAYERMENU.posX, mainMenuData.SINGLEPLAYERMENU.posY, mainMenuData.SINGLEPLAYERMENU.sizeX, mainMenuData.SINGLEPLAYERMENU.sizeY);
		carLeft = new Rect(mainMenuData.CAR_LEFT_OFF.posX, mainMenuData.CAR_LEFT_OFF.posY, mainMenuData.CAR_LEFT_OFF.sizeX, mainMenuData.CAR_LEFT_OFF.sizeY);
		carRight = new Rect(mainMenuData.CAR_RIGHT_OFF.posX, mainMenuData.CAR_RIGHT_OFF.posY, mainMenuData.CAR_RIGHT_OFF.sizeX, mainMenuData.CAR_RIGHT_OFF.sizeY);
		carName = new Rect(mainMenuData.CAR_NAMEAREA.posX, mainMenuData.CAR_NAMEAREA.posY, mainMenuData.CAR_NAMEAREA.sizeX, mainMenuData.CAR_NAMEAREA.sizeY);
		carPic = new Rect(mainMenuData.CARPICTURE.posX, mainMenuData.CARPICTURE.posY, mainMenuData.CARPICTURE.sizeX, mainMenuData.CARPICTURE.sizeY);
		gridLeft = new Rect(mainMenuData.GRIDPOS_LEFT_OFF.posX, mainMenuData.GRIDPOS_LEFT_OFF.posY, mainMenuData.GRIDPOS_LEFT_OFF.sizeX, mainMenuData.GRIDPOS_LEFT_OFF.sizeY);
		gridRight = new Rect(mainMenuData.GRIDPOS_RIGHT_OFF.posX, mainMenuData.GRIDPOS_RIGHT_OFF.posY, mainMenuData.GRIDPOS_RIGHT_OFF.sizeX, mainMenuData.GRIDPOS_RIGHT_OFF.sizeY);
		gridArea = new Rect(mainMenuData.GRIDPOS_COUNT_AREA.posX, mainMenuData.GRIDPOS_COUNT_AREA.posY, mainMenuData.GRIDPOS_COUNT_AREA.sizeX, mainMenuData.GRIDPOS_COUNT_AREA.sizeY);
		lapLeft = new Rect(mainMenuData.LAP_LEFT_OFF.posX, mainMenuData.LAP_LEFT_OFF.posY, mainMenuData.LAP_LEFT_OFF.sizeX, mainMenuData.LAP_LEFT_OFF.sizeY);
		lapRight = new Rect(mainMenuData.LAP_RIGHT_OFF.posX, mainMenuData.LAP_RIGHT_OFF.posY, mainMenuData.LAP_RIGHT_OFF.sizeX, mainMenuData.LAP_RIGHT_OFF.sizeY);
		lapArea = new Rect(mainMenuData.LAP_COUNT_AREA.posX, mainMenuData.LAP_COUNT_AREA.posY, mainMenuData.LAP_COUNT_AREA.sizeX, mainMenuData.LAP_COUNT_AREA.sizeY);
		opponentsLeft = new Rect(mainMenuData.OPPONENTS_LEFT_OFF.posX, mainMenuData.OPPONENTS_LEFT_OFF.posY, mainMenuData.OPPONENTS_LEFT_OFF.sizeX, mainMenuData.OPPONENTS_LEFT_OFF.sizeY);
		opponentsRight = new Rect(mainMenuData.OPPONENTS_RIGHT_OFF.posX, mainMenuData.OPPONENTS_RIGHT_OFF.posY, mainMenuData.OPPONENTS_RIGHT_OFF.sizeX, mainMenuData.OPPONENTS_RIGHT_OFF.sizeY);
		opponentsArea = new Rect(mainMenuData.OPPONENTS_COUNT_AREA.posX, mainMenuData.OPPONENTS_COUNT_AREA.posY, mainMenuData.OPPONENTS_COUNT_AREA.sizeX, mainMenuData.OPPONENTS_COUNT_AREA.sizeY);
		trackLeft = new Rect(mainMenuData.TRACK_LEFT_OFF.posX, mainMenuData.TRACK_LEFT_OFF.posY, mainMenuData.TRACK_LEFT_OFF.sizeX, mainMenuData.TRACK_LEFT_OFF.sizeY);
		trackRight = new Rect(mainMenuData.TRACK_RIGHT_OFF.posX, mainMenuData.TRACK_RIGHT_OFF.posY, mainMenuData.TRACK_RIGHT_OFF.sizeX, mainMenuData.TRACK_RIGHT_OFF.sizeY);
		trackName = new Rect(mainMenuData.TRACK_NAMEAREA.posX, mainMenuData.TRACK_NAMEAREA.posY, mainMenuData.TRACK_NAMEAREA.sizeX, mainMenuData.TRACK_NAMEAREA.sizeY);
		trackPic = new Rect(mainMenuData.TRACKPICTURE.posX, mainMenuData.TRACKPICTURE.posY, mainMenuData.TRACKPICTURE.sizeX, mainMenuData.TRACKPICTURE.sizeY);
		singleBackButt = new Rect(mainMenuData.SINGLE_BACK_OFF.posX, mainMenuData.SINGLE_BACK_OFF.posY,mainMenuData.SINGLE_BACK_OFF.sizeX, mainMenuData.SINGLE_BACK_OFF.sizeY);
		singleStartButt = new Rect(mainMenuData.SINGLE_START_OFF.posX, mainMenuData.SINGLE_START_OFF.posY, mainMenuData.SINGLE_START_OFF.sizeX, mainMenuData.SINGLE_START_OFF.sizeY);
	}

	// Method for reading the saved player profile (XML) for the names
	void plrProfile()
	{
		// Throws if the folder does not exist. The list follows the order Directory.GetFiles
		// returns, and that order is what the selection grid shows.
		plrProfiles = Directory.GetFiles(_ProfilesLocation, "*.xml");
		filenames = new List<string>();

		foreach (string item in plrProfiles)
		{
			plrProfileName = Path.GetFileNameWithoutExtension(item);
			filenames.Add(plrProfileName);
		}

		// Always reads entry 0. If the folder holds no .xml files, filenames is empty and indexing
		// it throws ArgumentOutOfRangeException, which ends Start at this point.
		playerProfile = _ProfilesLocation + filenames[0] + ".xml";
		XmlTextReader rData = new XmlTextReader(playerProfile);
		// With no resolver, DTDs or external entities referenced by the profile file are not
		// fetched.
		rData.XmlResolver = null;
		
		// Each element start records its name, and the next text node is credited to that name.
		// For example, in <wins>3</wins> the element becomes wins and the text 3 goes to plrWins.
		// Text under any other tag is ignored, and a repeated tag overwrites the earlier value.
		while (rData.Read())
		{
			if(rData.NodeType == XmlNodeType.Element)
				element = rData.Name;
			
			else
			{
				// Whitespace between tags arrives as a separate node type, not Text, so
				// indentation never replaces a value.
				if(rData.NodeType == XmlNodeType.Text)
				{
					switch(element)
					{
						case "name":
						plrName = rData.Value;
						Debug.Log("Name found!");
						break;
						
						case "nick":
						plrNick = rData.Value;
						Debug.Log("Nick found!");
						break;
						
						case "nationality":
						plrNationality = rData.Value;
						Debug.Log("Nationality found!");
						break;
						
						case "wins":
						plrWins = rData.Value;
						Debug.Log("Wins found!");
						break;
						
						case "racesdone":
						plrRacesDone = rData.Value;
						Debug.Log("Races Done found!");
						break;
						
						case "lapsdone":
						plrLapsDone = rData.Value;
						Debug.Log("Laps Done found!");
						break;
					}
					
				}
			}
			
		}
		// Closing releases the file handle; an exception thrown earlier in the loop would skip
		// this.
		rData.Close ();
		
	}

	// Method for loading the selected profile
	void loadProfile(int profileGridInt)
	{
		// Same parse as plrProfile, but for the row chosen in the grid. The parameter shadows the
		// field of the same name, and ProfileWindow passes that field. The index stays valid as
		// long as filenames is the list the grid was built from.
		playerProfile = _ProfilesLocation + filenames[profileGridInt] + ".xml" ;
		XmlTextReader rData = new XmlTextReader(playerProfile);
		rData.XmlResolver = null;
		
		// Fields whose tag is missing from this file are not touched, so they still show the
		// previously loaded profile.
		while (rData.Read())
		{
			if(rData.NodeType == XmlNodeType.Element)
				element = rData.Name;
			
			else
			{
				if(rData.NodeType == XmlNodeType.Text)
				{
					switch(element)
					{
						case "name":
						plrName = rData.Value;
						Debug.Log("Name found!");
						break;
						
						case "nick":
						plrNick = rData.Value;
						Debug.Log("Nickfound!");
						break;
						
						case "nationality":
						plrNationality = rData.Value;
						Debug.Log("Nationality found!");
						break;
						
						case "wins":
						plrWins = rData.Value;
						Debug.Log("Wins found!");
						break;
						
						case "racesdone":
						plrRacesDone = rData.Value;
						Debug.Log("Races Done found!");
						break;
						
						case "lapsdone":
						plrLapsDone = rData.Value;
						Debug.Log("Laps Done found!");
						break;
					}
					
				}
			}
			
		}
		rData.Close ();
	}

	// GUI Window handling
	void OnGUI()
	{
		// Per-axis scale from the 1920x1080 layout to the real screen. At 1280x720 both axes
		// become 0.667, so a layout Rect at x 960 is drawn at 640.
		scale.x = Screen.width / orgWidth;
		scale.y = Screen.height / orgHeight;
		scale.z = 1;
		
		// The previous matrix is saved and restored at the end, so GUI drawn by other scripts is
		// not scaled.
		Matrix4x4 svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale); 
		
		GUI.skin = profileSkin;
		// Window 0 is created every frame, and MainMenuWindow decides from mainEnabled whether to
		// draw anything. Window ids 0 to 3 must stay distinct, or Unity treats two windows as one.
		GUI.Window(0, mainMenuBG, MainMenuWindow, string.Empty,"MAINMENU");
		// The profile window is created while profileSkin is still the active skin.
		if(profileEnabled)
			GUI.Window (1, mainMenuBG, ProfileWindow, string.Empty);

		if(optionsEnabled)
		{
			GUI.skin = optionsSkin;
			GUI.Window (2, mainMenuBG, OptionsWindow, string.Empty);
		}

		if(singlePlayerEnabled)
		{
			GUI.skin = singlePlayerSkin;
			GUI.Window (3, mainMenuBG, SinglePlayerWindow, string.Empty);
		}

		GUI.matrix = svMat;
	}

	// Settings data read from xml file (XML encoding)
	#region Settings Data
	/// <summary>
	/// Serializing (UTF8 encoding)
	/// </summary>
	string UTF8ByteArrayToString(Byte[] characters) 
	{
		// Decodes the bytes as UTF-8. With this constructor, invalid byte sequences become
		// replacement characters instead of throwing.
		UTF8Encoding encoding = new UTF8Encoding(); 
		string constructedString = encoding.GetString(characters); 
		return (constructedString); 	
	}

	Byte[] StringToUTF8ByteArray(string pXmlString) 
	{ 
		UTF8Encoding encoding = new UTF8Encoding(); 
		// Encodes the string as UTF-8 without a byte order mark, because GetBytes never adds a
		// preamble.
		Byte[] byteArray = encoding.GetBytes(pXmlString);
		return byteArray;
	}
	
	
	//Serialize Main xml data
	string SerializeObject(object pObject)
	{
		string XmlizedString = null;
		MemoryStream memoryStream = new MemoryStream();
		// The serializer is bound to MainMenuData, so pObject must be a MainMenuData or Serialize
		// throws InvalidOperationException.
		XmlSerializer xs = new XmlSerializer(typeof(MainMenuData));
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
		xs.Serialize(xmlTextWriter, pObject);
		// BaseStream is the same MemoryStream passed in above. ToArray copies all written bytes
		// regardless of the stream position.
		memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
		XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
		return XmlizedString;
	}
	
	//deserialize Main xml data
	object DeserializeObject(string pXmlizedString)
	{
		XmlSerializer xs = new XmlSerializer(typeof(MainMenuData));
		// The string is turned back into UTF-8 bytes so the serializer can read it as a stream
		// from position 0.
		MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
		// XML that is malformed or does not match MainMenuData makes Deserialize throw
		// InvalidOperationException, which propagates up through mainDataValues into Start.
		return xs.Deserialize(memoryStream );
	}

	//Serialize config xml data
	string SerializeObject2(object pObject)
	{
		string XmlizedString = null;
		XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
		// An empty prefix mapped to an empty namespace stops XmlSerializer from adding the
		// xmlns:xsi and xmlns:xsd declarations to the root element of the saved config.
		ns.Add (string.Empty, string.Empty);
		MemoryStream memoryStream = new MemoryStream();
		XmlSerializer xs = new XmlSerializer(typeof(SaveData));
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
		xs.Serialize(xmlTextWriter, pObject,ns);
		memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
		XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
		return XmlizedString;
	}
	
	//deserialize config xml data
	object DeserializeObject2(string pXmlizedString)
	{
		// Same stream path as DeserializeObject, but bound to SaveData; a config file whose root
		// does not match throws InvalidOperationException.
		XmlSerializer xs = new XmlSerializer(typeof(SaveData));
		MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
		return xs.Deserialize(memoryStream );
	}
	#endregion

	//------------------------------------------------------------------------

	// All the different window types follow ->

	// Main menu window
	void MainMenuWindow(int windowID)
	{
		// OnGUI creates this window every frame, so this flag alone decides whether the main menu
		// content appears.
		if(mainEnabled)
		{
			// Labels with empty text draw only their style's background, so the title and button
			// backdrop come entirely from the skin.
			GUI.Label (titlePic, string.Empty, GUI.skin.GetStyle("TITLE"));
			GUI.Label (mainMenuButts, string.Empty, GUI.skin.GetStyle("MAINMENUBUTTONS"));
			
			// GUI.Button returns true only in the frame the click completes, so each screen switch
			// happens once per click.
			if(GUI.Button (singleButt, string.Empty, GUI.skin.GetStyle("SINGLEBUTTON")))
			{
				mainEnabled = false;
				singlePlayerEnabled = true;
			}
			
			if(GUI.Button(multiButt, string.Empty, GUI.skin.GetStyle("MULTIBUTTON")))
			{
				Debug.Log ("MULTIPLAYER BUTTON");
			}
			
			//---------------------------------------------------------
			
			if(GUI.Button(profileButt, string.Empty, GUI.skin.GetStyle("PROFILEBUTTON")))
			{
				Debug.Log("PROFILE BUTTON");
				mainEnabled = false;
				profileEnabled = true;
			}
			
			if(GUI.Button(optionsButt, string.Empty, GUI.skin.GetStyle("OPTIONSBUTTON")))
			{
				Debug.Log("OPTIONS BUTTON");
				mainEnabled = false;
				optionsEnabled = true;
				
			}
			
			// Application.Quit has no effect when running inside the editor.
			if(GUI.Button(exitButt, string.Empty, GUI.skin.GetStyle("EXITBUTTON")))
			{
				Debug.Log("EXIT BUTTON");
				Application.Quit();
			}
		}
	}

	// Profile window
	void ProfileWindow(int windowID)
	{
		// Guarded by its flag as well as by OnGUI, so the content draws only while the profile
		// screen is active.
		if(profileEnabled)
		{
			GUI.Label (profileMenuArea, string.Empty, GUI.skin.GetStyle("PROFILEWINDOW"));
			
			if(GUI.Button(backButt, string.Empty, GUI.skin.GetStyle("BACKBUTTON")))
			{
				Debug.Log ("BACK BUTTON");
				profileEnabled = false;
				mainEnabled = true;
			}
			
			if(GUI.Button(newButt, string.Empty, GUI.skin.GetStyle("NEWBUTTON")))
			{
				Debug.Log ("NEW PROFILE BUTTON");
			}
			
			if(GUI.Button(recordsButt, string.Empty, GUI.skin.GetStyle("RECORDSBUTTON")))
			{
				Debug.Log ("SHOW RECORDS BUTTON");
			}
			//---------------------------------------------------------
			
			if(GUI.Button(loadButt, string.Empty, GUI.skin.GetStyle("LOADBUTTON")))
			{
				// Reads the profile at the grid's current row, overwriting the displayed fields
				// with that file's values.
				loadProfile(profileGridInt);
			}

			if(GUI.Button(saveButt, string.Empty, GUI.skin.GetStyle("SAVEBUTTON")))
			{
				
			}
			// The return values are not stored, so these fields are redrawn from the plr* strings
			// every frame and act as a display of the loaded profile.
			GUI.TextField (lapsDoneArea,plrLapsDone, GUI.skin.GetStyle("SMALLLABEL"));
			GUI.TextField (winsArea, plrWins, GUI.skin.GetStyle("SMALLLABEL"));
			GUI.TextField (racesDoneArea, plrRacesDone, GUI.skin.GetStyle("SMALLLABEL"));
			GUI.TextField (playerNickArea, plrNick, GUI.skin.GetStyle("BIGLABEL"));
			GUI.TextField (playerNameArea, plrName, GUI.skin.GetStyle("BIGLABEL"));
			GUI.TextField (nationalityArea,	plrNationality, GUI.skin.GetStyle("BIGLABEL"));

			//---------------------------------------------------------
			// Profile Selection grid and bar (scrollarea) 
			scrollPosition = GUI.BeginScrollView(profileList, scrollPosition, new Rect(0, 0, mainMenuData.SCROLLAREA_PROFILES.sizeX - 25, lineSize * filenames.Count), false, true);
			// One column, so each profile name takes a full-width row. The grid writes the clicked
			// row back into profileGridInt, and the Load button reads that index.
			profileGridInt = GUI.SelectionGrid(new Rect(0, 0, mainMenuData.SCROLLAREA_PROFILES.sizeX - 25, lineSize * filenames.Count), profileGridInt, filenames.ToArray(), 1);
			GUI.EndScrollView();
		}
	}

	// Options menu window
	void OptionsWindow (int windowID)
	{
		// Same flag guard as the other windows, so nothing draws while the options screen is
		// inactive.
		if(optionsEnabled)
		{
			GUI.Label (optionsMenuArea, string.Empty, GUI.skin.GetStyle("OPTIONSWINDOW"));
			
			if(GUI.Button(optBackButt, string.Empty, GUI.skin.GetStyle("OPTBACKBUTTON")))
			{
				Debug.Log ("BACK BUTTON");
				optionsEnabled = false;
				mainEnabled = true;
			}

			//---------------------------------------------------------
			// Different ingame effects and gauges toggles
			if(GUI.Toggle(aoEffect, aoToggle, string.Empty, GUI.skin.GetStyle("AOEFFECT")) != aoToggle)
			{
				aoToggle = !aoToggle;
				
				if(aoToggle)
				{
					
				}
			}
			
			if(GUI.Toggle(sunShaftEffect, sunShaftToggle, string.Empty, GUI.skin.GetStyle("SUNSHAFT")) != sunShaftToggle)
			{
				sunShaftToggle = !sunShaftToggle;
				
				if(sunShaftToggle)
				{
					
				}
			}

			if(GUI.Toggle(sunFlareEffect, sunFlareToggle, string.Empty, GUI.skin.GetStyle("SUNFLARE")) != sunFlareToggle)
			{
				sunFlareToggle = !sunFlareToggle;
				
				if(sunFlareToggle)
				{
					
				}
			} 

			if(GUI.Toggle(driverHands, driverHandsToggle, string.Empty, GUI.skin.GetStyle("DRIVERHANDS")) != driverHandsToggle)
			{
				driverHandsToggle = !driverHandsToggle;
				
				if(driverHandsToggle)
				{
					
				}
			}

			if(GUI.Toggle(steeringWheel, steeringWheelToggle, string.Empty, GUI.skin.GetStyle("STEERINGWHEEL")) != steeringWheelToggle)
			{
				steeringWheelToggle = !steeringWheelToggle;
				
				if(steeringWheelToggle)
				{
					
				}
			}
			
			if(GUI.Toggle(mirrors, mirrorsToggle, string.Empty, GUI.skin.GetStyle("MIRRORS")) != mirrorsToggle)
			{
				mirrorsToggle = !mirrorsToggle;
				
				if(mirrorsToggle)
				{
					
				}
			}

			if(GUI.Toggle(fpsCounter, fpsCounterToggle, string.Empty, GUI.skin.GetStyle("FPSCOUNTER")) != fpsCounterToggle)
			{
				fpsCounterToggle = !fpsCounterToggle;
				
				if(fpsCounterToggle)
				{
					
				}
			}

			if(GUI.Toggle(tachoGauge, tachoGaugeToggle, string.Empty, GUI.skin.GetStyle("TACHOGAUGE")) != tachoGaugeToggle)
			{
				tachoGaugeToggle = !tachoGaugeToggle;
				
				if(tachoGaugeToggle)
				{
					
				}
			}

			if(GUI.Toggle(speedoGauge, speedoGaugeToggle, string.Empty, GUI.skin.GetStyle("SPEEDOGAUGE")) != speedoGaugeToggle)
			{
				speedoGaugeToggle = !speedoGaugeToggle;
				
				if(speedoGaugeToggle)
				{
					
				}
			}

			if(GUI.Toggle(gearDisplay, gearDisplayToggle, string.Empty, GUI.skin.GetStyle("GEARDISPLAY")) != gearDisplayToggle)
			{
				gearDisplayToggle = !gearDisplayToggle;
				
				if(gearDisplayToggle)
				{
					
				}
			}

			if(GUI.Toggle(speedDisplay, speedDisplayToggle, string.Empty, GUI.skin.GetStyle("SPEEDDISPLAY")) != speedDisplayToggle)
			{
				speedDisplayToggle = !speedDisplayToggle;
				
				if(speedDisplayToggle)
				{
					
				}
			}

			if(GUI.Toggle(racePosition, racePositionToggle, string.Empty, GUI.skin.GetStyle("RACEPOSITION")) != racePositionToggle)
			{
				racePositionToggle = !racePositionToggle;
				
				if(racePositionToggle)
				{
					
				}
			}

			if(GUI.Toggle(lapCounter, lapCounterToggle, string.Empty, GUI.skin.GetStyle("LAPCOUNTER")) != lapCounterToggle)
			{
				lapCounterToggle = !lapCounterToggle;
				
				if(lapCounterToggle)
				{
					
				}
			}

			if(GUI.Toggle(currentTime, currentTimeToggle, string.Empty, GUI.skin.GetStyle("CURRENTTIME")) != currentTimeToggle)
			{
				currentTimeToggle = !currentTimeToggle;
				
				if(currentTimeToggle)
				{
					
				}
			}

			if(GUI.Toggle(totalTime, totalTimeToggle, string.Empty, GUI.skin.GetStyle("TOTALTIME")) != totalTimeToggle)
			{
				totalTimeToggle = !totalTimeToggle;
				
				if(totalTimeToggle)
				{
					
				}
			}

			if(GUI.Toggle(bestTime, bestTimeToggle, string.Empty, GUI.skin.GetStyle("BESTTIME")) != bestTimeToggle)
			{
				bestTimeToggle = !bestTimeToggle;
				
				if(bestTimeToggle)
				{
					
				}
			}

			if(GUI.Toggle(ffbStrenght, ffbStrenghtToggle, string.Empty, GUI.skin.GetStyle("FFBSTRENGHT")) != ffbStrenghtToggle)
			{
				ffbStrenghtToggle = !ffbStrenghtToggle;
				
				if(ffbStrenghtToggle)
				{
					
				}
			}
			
			//---------------------------------------------------------
			
			if(GUI.Button(optLoadButt, string.Empty, GUI.skin.GetStyle("LOADBUTTON")))
			{
				// Restores the toggles, volume and ffbForce from the file, dropping unsaved
				// changes. An empty file leaves the current values as they are.
				LoadConfigXML();
			}
			
			if(GUI.Button(optSaveButt, string.Empty, GUI.skin.GetStyle("SAVEBUTTON")))
			{
				// Copies every toggle into the config object; the volume and ffbForce follow
				// below.
				saveData.OPTIONSDATA.AO = aoToggle;
				saveData.OPTIONSDATA.SunShaft = sunShaftToggle;
				saveData.OPTIONSDATA.SunFlare = sunFlareToggle;
				saveData.OPTIONSDATA.DriverHands = driverHandsToggle;
				saveData.OPTIONSDATA.SteeringWheel = steeringWheelToggle;
				saveData.OPTIONSDATA.Mirrors = mirrorsToggle;
				saveData.OPTIONSDATA.FpsCounter = fpsCounterToggle;
				saveData.OPTIONSDATA.TachoGauge = tachoGaugeToggle;
				saveData.OPTIONSDATA.SpeedoGauge = speedoGaugeToggle;
				saveData.OPTIONSDATA.GearDisplay = gearDisplayToggle;
				saveData.OPTIONSDATA.SpeedDisplay = speedDisplayToggle;	
				saveData.OPTIONSDATA.RacePosition = racePositionToggle;
				saveData.OPTIONSDATA.LapCounter = lapCounterToggle;
				saveData.OPTIONSDATA.CurrentTime = currentTimeToggle;
				saveData.OPTIONSDATA.TotalTime = totalTimeToggle;
				saveData.OPTIONSDATA.BestTime = bestTimeToggle;
				saveData.OPTIONSDATA.FFB = ffbStrenghtToggle;
				// Volume is taken from AudioListener because the volume slider writes straight to
				// it rather than to a field.
				saveData.OPTIONSDATA.Volume = AudioListener.volume;
				saveData.OPTIONSDATA.FFBForce = ffbForce;
				
				// _savedata must be set before CreateXML, because CreateXML writes that field to
				// disk and takes no argument.
				_savedata = SerializeObject2(saveData);
				CreateXML();
				// The label is drawn only in the frame the Save button returns true.
				GUI.Label(new Rect(100, 100, 100, 100), "Config file save...", GUI.skin.GetStyle("INFOTEXT"));
				Debug.Log(_savedata);
			}
			
			//---------------------------------------------------------

			// Quality level selection
			string[] mydefaults = QualitySettings.names;
			
			// GUILayout places the two arrow buttons and the level name side by side inside the
			// layout's quality area.
			GUILayout.BeginArea(new Rect(mainMenuData.QUALITYLEVEL_BG.posX, mainMenuData.QUALITYLEVEL_BG.posY, mainMenuData.QUALITYLEVEL_BG.sizeX, mainMenuData.QUALITYLEVEL_BG.sizeY), string.Empty, GUI.skin.GetStyle("QUALITY"));
			GUILayout.BeginHorizontal();
			
			if (GUILayout.Button(string.Empty, GUI.skin.GetStyle("ARROWLEFT")))
			{
				// The quality level changes at once; DecreaseLevel and IncreaseLevel stop at the
				// lowest and highest defined levels.
				QualitySettings.DecreaseLevel();
			}
			
			// Shows the name of the active quality level by indexing the project's level names
			// with the current level.
			GUILayout.Label(QualitySettings.names[QualitySettings.GetQualityLevel()]);
			
			if (GUILayout.Button(string.Empty, GUI.skin.GetStyle("ARROWRIGHT")))
			{
				QualitySettings.IncreaseLevel();
			}
			
			GUILayout.EndHorizontal();
			GUILayout.EndArea();

			//---------------------------------------------------------

			// Volume, FFB strenght, Throttle sens, Brake sens and steering sens sliders

			double myFloat = AudioListener.volume;

			// Formatted before the slider runs, so the label shows the value from the start of
			// this frame. The {0:0%} format multiplies by 100 and rounds, so 0.756 shows as 76%.
			string numberPercentageVolume = string.Format("{0:0%}", myFloat); 
			
			// The slider writes straight to AudioListener.volume, so the change is heard at once.
			// The result is clamped to the 0 to 1 range.
			AudioListener.volume = GUI.HorizontalSlider(new Rect( mainMenuData.VOLUME_BAR.posX, mainMenuData.VOLUME_BAR.posY, mainMenuData.VOLUME_BAR.sizeX, mainMenuData.VOLUME_BAR.sizeY),
	                         AudioListener.volume, 0.0F, 1.0F);
			
			// And a label to show what the value is (approximately)
			GUI.Label(new Rect(mainMenuData.VOLUME_BAR.posX, mainMenuData.VOLUME_BAR.posY, mainMenuData.VOLUME_BAR.sizeX, mainMenuData.VOLUME_BAR.sizeY),
				numberPercentageVolume);

			// Same pattern as the volume slider: the text is formatted first, then the slider
			// updates the field, and the label is drawn over the same Rect.
			string numberPercentageFfb = string.Format("{0:0%}", ffbForce);

			ffbForce = GUI.HorizontalSlider(new Rect( mainMenuData.FFBSTRENGHT_BAR.posX, mainMenuData.FFBSTRENGHT_BAR.posY, mainMenuData.FFBSTRENGHT_BAR.sizeX, mainMenuData.FFBSTRENGHT_BAR.sizeY),
				                         ffbForce, 0.0F, 1.0F);
			
			// And a label to show what the value is (approximately)
			GUI.Label(new Rect(mainMenuData.FFBSTRENGHT_BAR.posX, mainMenuData.FFBSTRENGHT_BAR.posY, mainMenuData.FFBSTRENGHT_BAR.sizeX, mainMenuData.FFBSTRENGHT_BAR.sizeY),
			          numberPercentageFfb);

			string numberPercentageThrottleSens = string.Format("{0:0%}", throttleSensAmount);
			
			// The three sensitivity sliders update their fields only; none of them is copied into
			// saveData.
			throttleSensAmount = GUI.HorizontalSlider(new Rect( mainMenuData.THROTTLESENS_BAR.posX, mainMenuData.THROTTLESENS_BAR.posY, mainMenuData.THROTTLESENS_BAR.sizeX, mainMenuData.THROTTLESENS_BAR.sizeY),
			                                          throttleSensAmount, 0.0F, 1.0F);
			
			// And a label to show what the value is (approximately)
			GUI.Label(new Rect(mainMenuData.THROTTLESENS_BAR.posX, mainMenuData.THROTTLESENS_BAR.posY, mainMenuData.THROTTLESENS_BAR.sizeX, mainMenuData.THROTTLESENS_BAR.sizeY),
			          numberPercentageThrottleSens);

			string numberPercentageBrakeSens = string.Format("{0:0%}", brakeSensAmount);
			
			brakeSensAmount = GUI.HorizontalSlider(new Rect( mainMenuData.BRAKESENS_BAR.posX, mainMenuData.BRAKESENS_BAR.posY, mainMenuData.BRAKESENS_BAR.sizeX, mainMenuData.BRAKESENS_BAR.sizeY),
			                                       brakeSensAmount, 0.0F, 1.0F);
			
			// And a label to show what the value is (approximately)
			GUI.Label(new Rect(mainMenuData.BRAKESENS_BAR.posX, mainMenuData.BRAKESENS_BAR.posY, mainMenuData.BRAKESENS_BAR.sizeX, mainMenuData.BRAKESENS_BAR.sizeY),
			          numberPercentageBrakeSens);

			string numberPercentageSteeringSens = string.Format("{0:0%}", steeringSensAmount);
			
			steeringSensAmount = GUI.HorizontalSlider(new Rect( mainMenuData.STEERINGSENS_BAR.posX, mainMenuData.STEERINGSENS_BAR.posY, mainMenuData.STEERINGSENS_BAR.sizeX, mainMenuData.STEERINGSENS_BAR.sizeY),
			                                          steeringSensAmount, 0.0F, 1.0F);
			
			// And a label to show what the value is (approximately)
			GUI.Label(new Rect(mainMenuData.STEERINGSENS_BAR.posX, mainMenuData.STEERINGSENS_BAR.posY, mainMenuData.STEERINGSENS_BAR.sizeX, mainMenuData.STEERINGSENS_BAR.sizeY),
			          numberPercentageSteeringSens);
		}
	}

	// Single player setup
	void SinglePlayerWindow(int windowID)
	{
		// The race setup draws only while singlePlayerEnabled is set.
		if(singlePlayerEnabled)
		{
			GUI.Label (singleplayerMenu, string.Empty, GUI.skin.GetStyle("SINGLEPLAYERWINDOW"));
			
			if(GUI.Button(singleBackButt, string.Empty, GUI.skin.GetStyle("BACKBUTTON")))
			{
				Debug.Log ("BACK BUTTON");
				singlePlayerEnabled = false;
				mainEnabled = true;
			}

			if(GUI.Button(singleStartButt, string.Empty, GUI.skin.GetStyle("STARTBUTTON")))
			{
				// The race scene is expected to read the values stored under "Lap count",
				// OpponentCount and GridPosition.
				PlayerPrefs.SetFloat("Lap count", laps);
				// Replaces the current scene by name. The scene must be in the build's scene list,
				// or loading fails and the menu stays.
				Application.LoadLevel("Keimola_with_AI");
			}

			// Lap count selection
			if(GUI.Button(lapLeft, string.Empty, GUI.skin.GetStyle("LAPLEFT")) && laps > 1)
			{
				// The button is evaluated before the bound check, so it is always drawn, but a
				// click changes nothing once laps is 1. For example, 2 becomes 1 and then stays 1.
				laps = laps - 1;
				lapnumber = laps.ToString();
				PlayerPrefs.SetFloat("Lap count", laps);
			}

			// lapnumber is only set by an arrow press, so the label shows no number until the lap
			// count is changed.
			GUI.Label(lapArea, lapnumber, GUI.skin.GetStyle("LAPAREA"));

			// No upper bound: each click adds one and stores the new count at once.
			if(GUI.Button(lapRight, string.Empty, GUI.skin.GetStyle("LAPRIGHT")))
			{
				laps = laps + 1;
				lapnumber = laps.ToString();
				PlayerPrefs.SetFloat("Lap count", laps);
			}

			// Opponent count selection
			if(GUI.Button(opponentsLeft, string.Empty, GUI.skin.GetStyle("OPPONENTLEFT")) && opponents > 1)
			{
				// Stored under OpponentCount only when an arrow changes it; otherwise the race
				// scene sees whatever value PlayerPrefs already held.
				opponents = opponents - 1;
				opponentnumber = opponents.ToString();
				PlayerPrefs.SetFloat("OpponentCount", opponents);
			}

			GUI.Label(opponentsArea, opponentnumber, GUI.skin.GetStyle("OPPONENTAREA"));

			// Like the lap arrow, this adds one per click without any upper limit.
			if(GUI.Button(opponentsRight, string.Empty, GUI.skin.GetStyle("OPPONENTRIGHT")))
			{
				opponents = opponents + 1;
				opponentnumber = opponents.ToString();
				PlayerPrefs.SetFloat("OpponentCount", opponents);
			}

			// Grid position selection
			if(GUI.Button(gridLeft, string.Empty, GUI.skin.GetStyle("GRIDLEFT")) && gridPos > 1)
			{
				// Grid position follows the same rules: it is floored at 1 and written to
				// PlayerPrefs only when changed.
				gridPos = gridPos - 1;
				gridnumber = gridPos.ToString();
				PlayerPrefs.SetFloat("GridPosition", gridPos);
			}

			GUI.Label(gridArea, gridnumber, GUI.skin.GetStyle("GRIDAREA"));

			// No limit ties the grid position to the opponent count, so it can exceed the number
			// of cars.
			if(GUI.Button(gridRight, string.Empty, GUI.skin.GetStyle("GRIDRIGHT")))
			{
				gridPos = gridPos + 1;
				gridnumber = gridPos.ToString();
				PlayerPrefs.SetFloat("GridPosition", gridPos);
			}
		}
	}

	// Write the config data to the config xml file
	void CreateXML()
	{
		StreamWriter writer;
		// The location already ends in "/".
		FileInfo t = new FileInfo(_ConfigFileLocation + _ConfigFileName);

		// An existing file is deleted first, so the new text fully replaces it instead of mixing
		// with old content.
		if(!t.Exists)
		{
			writer = t.CreateText();
		}
		else
		{
			t.Delete();
			writer = t.CreateText();
		}

		// Writes _savedata exactly as serialized; closing the writer flushes it to disk.
		writer.Write(_savedata);
		writer.Close();
		Debug.Log("File written.");
	}

	// Read and assign values for all main menu elements (position and size)
	void mainDataValues()
	{
		// Fills _maindata from the layout file; the check below depends on that.
		LoadMainXML();

		// An empty file skips deserialization, leaving the default MainMenuData with all entries
		// at zero.
		if(_maindata.ToString() != string.Empty)
		{
			mainMenuData = (MainMenuData)DeserializeObject(_maindata);
		}
	}

	// Load the main menu xml information for the string
	void LoadMainXML()
	{
		// Throws if the file or folder is missing, and Start stops before any Rect is built.
		StreamReader reader = System.IO.File.OpenText(_FileLocation + _FileName);

		string runthis = reader.ReadToEnd();
		reader.Close();

		_maindata = runthis;

		Debug.Log("Main Menu File Read");
	}

	// Load the config file contents into a string that can be used 
	void LoadConfigXML()
	{
		// Used both by Start and by the options Load button. A missing config file throws, which
		// in Start halts everything after this call.
		StreamReader reader = System.IO.File.OpenText(_ConfigFileLocation + _ConfigFileName);
		
		string runsave = reader.ReadToEnd();
		reader.Close();
		
		_savedata = runsave;
		
		// Only non-empty text is parsed, so an empty config file keeps the current saveData object
		// and option values.
		if(_savedata.ToString() != string.Empty)
		{
			// Replaces saveData with the parsed object, so later Save clicks fill this instance.
			saveData = (SaveData)DeserializeObject2(_savedata);
			aoToggle = saveData.OPTIONSDATA.AO;
			sunShaftToggle = saveData.OPTIONSDATA.SunShaft;
			sunFlareToggle = saveData.OPTIONSDATA.SunFlare;
			driverHandsToggle = saveData.OPTIONSDATA.DriverHands;
			steeringWheelToggle = saveData.OPTIONSDATA.SteeringWheel;
			mirrorsToggle = saveData.OPTIONSDATA.Mirrors;
			fpsCounterToggle = saveData.OPTIONSDATA.FpsCounter;
			tachoGaugeToggle = saveData.OPTIONSDATA.TachoGauge;
			speedoGaugeToggle = saveData.OPTIONSDATA.SpeedoGauge;
			gearDisplayToggle = saveData.OPTIONSDATA.GearDisplay;
			speedDisplayToggle = saveData.OPTIONSDATA.SpeedDisplay;	
			racePositionToggle = saveData.OPTIONSDATA.RacePosition;
			lapCounterToggle = saveData.OPTIONSDATA.LapCounter;
			currentTimeToggle = saveData.OPTIONSDATA.CurrentTime;
			totalTimeToggle = saveData.OPTIONSDATA.TotalTime;
			bestTimeToggle = saveData.OPTIONSDATA.BestTime;
			ffbStrenghtToggle = saveData.OPTIONSDATA.FFB;
			// Sets the live audio volume directly, and the volume slider then starts from the
			// saved value.
			AudioListener.volume = saveData.OPTIONSDATA.Volume;
			ffbForce = saveData.OPTIONSDATA.FFBForce;
		}
		
		Debug.Log("Config File Read");
	}

	//------------------------------------------------------------------------

	// Data classes for the main menu layout and the config file
	public class MainMenuData
	{
		/// <summary>
		/// XmlSerializer maps each public field to a child element with the same name, so these
		/// names must match the layout file's tags. An entry missing from the file stays at zero.
		/// </summary>
		public MainMenu TITLE;
		public MainMenu BACKGROUND;
		public MainMenu PROFILEMENU;
		public MainMenu MAINMENU;
		public MainMenu OPTIONSMENU;
		public MainMenu SINGLEPLAYER_OFF;
		public MainMenu MULTIPLAYER_OFF;
		public MainMenu PROFILE_OFF;
		public MainMenu OPTIONS_OFF;
		public MainMenu EXIT_OFF;
		public MainMenu BACK_OFF;
		public MainMenu LOAD_OFF;
		public MainMenu SAVE_OFF;
		public MainMenu NEW_OFF;
		public MainMenu RECORDS_OFF;
		public MainMenu SCROLLAREA_PROFILES;
		public MainMenu PROFILES_UP_OFF;
		public MainMenu PROFILES_DOWN_OFF;
		public MainMenu AREA_LAPSDONE;
		public MainMenu AREA_NATIONALITY;
		public MainMenu AREA_PLAYERNAME;
		public MainMenu AREA_PLAYERNICK;
		public MainMenu AREA_RACESDONE;
		public MainMenu AREA_WINS;
		public MainMenu AOEFFECT_OFF;
		public MainMenu SUNSHAFT_OFF;
		public MainMenu SUNFLARE_OFF;
		public MainMenu STEERINGWHEEL_OFF;
		public MainMenu DRIVERHANDS_OFF;
		public MainMenu FPSCOUNTER_OFF;
		public MainMenu MIRRORS_OFF;
		public MainMenu SPEEDOGAUGE_OFF;
		public MainMenu TACHOGAUGE_OFF;
		public MainMenu SPEEDDISPLAY_OFF;
		public MainMenu GEARDISPLAY_OFF;
		public MainMenu BESTTIME_OFF;
		public MainMenu TOTALTIME_OFF;
		public MainMenu CURRENTTIME_OFF;
		public MainMenu LAPCOUNTER_OFF;
		public MainMenu RACEPOSITION_OFF;
		public MainMenu ARROWLEFT_OFF;
		public MainMenu ARROWRIGHT_OFF;
		public MainMenu STEERINGSENS_THUMB;
		public MainMenu THROTTLESENS_THUMB;
		public MainMenu BRAKESENS_THUMB;
		public MainMenu VOLUME_THUMB;
		public MainMenu FFB_OFF;
		public MainMenu QUALITYLEVEL_BG;
		public MainMenu VOLUME_BAR;
		public MainMenu FFBSTRENGHT_BAR;
		public MainMenu STEERINGSENS_BAR;
		public MainMenu THROTTLESENS_BAR;
		public MainMenu BRAKESENS_BAR;
		public MainMenu OPT_BACK_OFF;
		public MainMenu OPT_LOAD_OFF;
		public MainMenu OPT_SAVE_OFF;
		public MainMenu SINGLEPLAYERMENU;
		public MainMenu SINGLE_BACK_OFF;
		public MainMenu SINGLE_START_OFF;
		public MainMenu CARPICTURE;
		public MainMenu TRACKPICTURE;
		public MainMenu CAR_LEFT_OFF;
		public MainMenu CAR_RIGHT_OFF;
		public MainMenu CAR_NAMEAREA;
		public MainMenu GRIDPOS_COUNT_AREA;
		public MainMenu GRIDPOS_LEFT_OFF;
		public MainMenu GRIDPOS_RIGHT_OFF;
		public MainMenu LAP_LEFT_OFF;
		public MainMenu LAP_RIGHT_OFF;
		public MainMenu LAP_COUNT_AREA;
		public MainMenu OPPONENTS_LEFT_OFF;
		public MainMenu OPPONENTS_RIGHT_OFF;
		public MainMenu OPPONENTS_COUNT_AREA;
		public MainMenu TRACK_LEFT_OFF;
		public MainMenu TRACK_RIGHT_OFF;
		public MainMenu TRACK_NAMEAREA;
		
		/// <summary>
		/// posX and posY give the top-left corner and sizeX and sizeY give the width and height,
		/// all in 1920x1080 layout pixels; Start passes them to Rect in that order.
		/// </summary>
		public struct MainMenu
		{
			public float posX;
			public float posY;
			public float sizeX;
			public float sizeY;
		}
	}

	/// <summary>
	/// The config root holds a single OPTIONSDATA element, whose fields are listed in ConfigData.
	/// </summary>
	public class SaveData
	{
		public ConfigData OPTIONSDATA;
		
		/// <summary>
		/// Each bool maps one to one to a toggle field in Menus. Volume and FFBForce are stored as
		/// 0 to 1 values, the same range their sliders use.
		/// </summary>
		public struct ConfigData
		{
			public bool AO;
			public bool SunShaft;
			public bool SunFlare;
			public bool DriverHands;
			public bool SteeringWheel;
			public bool Mirrors;
			public bool FpsCounter;
			public bool TachoGauge;
			public bool SpeedoGauge;
			public bool GearDisplay;
			public bool SpeedDisplay;
			public bool RacePosition;
			public bool LapCounter;
			public bool CurrentTime;
			public bool TotalTime;
			public bool BestTime;
			public bool FFB;
			public float Volume;
			public float FFBForce;
		}
	}
}
