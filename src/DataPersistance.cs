/*
 * Saves and restores a GameConfig through Unity's PlayerPrefs. SaveInfo writes each field under a
 * string key, and LoadInfo reads the same keys back into a new GameConfig. Per-player fields have
 * MaxPlayerNo appended to their key, so MaxPlayerNo has to be written and read before them. The
 * other settings each use one shared, unsuffixed key. The two methods must match key for key,
 * because a key renamed on only one side silently reads back the PlayerPrefs default.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

/// <summary>
/// Plain data holder for one player's progress and the shared settings; the constructor's values
/// are the defaults a new instance starts from.
/// </summary>
[Serializable]
    public class GameConfig {
	public string playerName;
	public int score;
	public int LastScore;
	public int totalMoves;
	public int currentGameLevel;
	public int maxLevel;
	public float difficultyLevel;
	public float fxLevel;
	public float volumeLevel;
	public int screenID;
	public float timeLeft;
	public int toggleBool1;
	public int toggleBool2;
    public int second;
    public int Minute;
	public int startTime1;
	public int startTime2;
	public int MaxPlayerNo;
	public int CurrentPlayer;
	public GameConfig() {
	    playerName = "Player";
	    score = 0;
		LastScore = 0;
	    totalMoves = 0;
	    currentGameLevel = 0;
	    maxLevel = 1;
	    difficultyLevel = .0f;
	    fxLevel = .5f;
	    volumeLevel = .5f;
	    screenID = 0;
	    timeLeft = 0;
	    toggleBool1 = 1;
	    toggleBool2 = 0;
	    second = 0;
	    Minute = 0;
	    startTime1 = 0;
	    startTime2 = 0;
	    MaxPlayerNo = 1;
	    CurrentPlayer = 1;
	}
}

public class DataPersistance {

    public GameConfig gameConfig;
   
    
	public DataPersistance() {
	
	}
    
    public void SaveInfo(GameConfig conf) {
		PlayerPrefs.SetInt("MaxPlayerNo", conf.MaxPlayerNo);
	    // The suffix is plain string concatenation: with MaxPlayerNo 2 this writes "name2", and
	    // "startTime1" below becomes "startTime12".
	    PlayerPrefs.SetString("name"+conf.MaxPlayerNo, conf.playerName);
	    PlayerPrefs.SetInt("score"+conf.MaxPlayerNo, conf.score);
	
	    PlayerPrefs.SetInt("totalMoves"+conf.MaxPlayerNo, conf.totalMoves);
	  
		PlayerPrefs.SetInt("startTime1"+conf.MaxPlayerNo, conf.startTime1);
	
	    PlayerPrefs.SetInt("currentLevel"+conf.MaxPlayerNo, conf.currentGameLevel);
	    PlayerPrefs.SetInt("screenId", conf.screenID);
	    // These keys have no suffix either, and LoadInfo reads them under the same names.
	    PlayerPrefs.SetInt("startTime2", conf.startTime2);
	    PlayerPrefs.SetInt("maxLevel", conf.maxLevel);
	    PlayerPrefs.SetFloat("difficultyLevel", conf.difficultyLevel);
	    PlayerPrefs.SetFloat("fxLevel", conf.fxLevel);
	    PlayerPrefs.SetFloat("volumeLevel", conf.volumeLevel);
	    PlayerPrefs.SetInt("Minute", conf.Minute);
	    PlayerPrefs.SetInt("second", conf.second);
	    PlayerPrefs.SetFloat("timeLeft", conf.timeLeft);
	    PlayerPrefs.SetInt("toggleBool1", conf.toggleBool1);
	    PlayerPrefs.SetInt("toggleBool2", conf.toggleBool2);
	    PlayerPrefs.SetInt("CurrentPlayer", conf.CurrentPlayer);
	}
    
    /// <summary>
    /// Any key that was never saved returns the PlayerPrefs default (0 or 0f, or an empty string
    /// for the name), which replaces the constructor's value; for example, fxLevel reads back as 0
    /// rather than .5. LastScore is not read, so it keeps 0.
    /// </summary>
    public GameConfig LoadInfo() {
	    
		GameConfig gameConfig = new GameConfig();
		// Read first because every per-player key below is built from it; on a fresh install it is
		// 0, so the reads use "name0", "score0" and so on.
		gameConfig.MaxPlayerNo = PlayerPrefs.GetInt("MaxPlayerNo");
	    gameConfig.playerName = PlayerPrefs.GetString("name"+gameConfig.MaxPlayerNo);
	    gameConfig.score = PlayerPrefs.GetInt("score"+gameConfig.MaxPlayerNo);
	    gameConfig.totalMoves = PlayerPrefs.GetInt("totalMoves"+gameConfig.MaxPlayerNo);
		gameConfig.startTime1 = PlayerPrefs.GetInt("startTime1"+gameConfig.MaxPlayerNo);
	    gameConfig.currentGameLevel = PlayerPrefs.GetInt("currentLevel"+gameConfig.MaxPlayerNo);
		// From here on the keys are unsuffixed and shared, as SaveInfo writes them.
		gameConfig.startTime2 = PlayerPrefs.GetInt("startTime2");
	    gameConfig.maxLevel = PlayerPrefs.GetInt("maxLevel");
	    gameConfig.difficultyLevel = PlayerPrefs.GetFloat("difficultyLevel");
	    gameConfig.fxLevel = PlayerPrefs.GetFloat("fxLevel");
	    gameConfig.volumeLevel = PlayerPrefs.GetFloat("volumeLevel");
	    gameConfig.screenID = PlayerPrefs.GetInt("screenId");
	    gameConfig.Minute = PlayerPrefs.GetInt("Minute");
	    gameConfig.second = PlayerPrefs.GetInt("second");
	    gameConfig.timeLeft = PlayerPrefs.GetFloat("timeLeft");
	    gameConfig.toggleBool1 = PlayerPrefs.GetInt("toggleBool1");
	    gameConfig.toggleBool2 = PlayerPrefs.GetInt("toggleBool2");
	    gameConfig.CurrentPlayer = PlayerPrefs.GetInt("CurrentPlayer");
	    return gameConfig;
	}
}
