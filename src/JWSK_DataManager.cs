/*
 * One instance is built on the first GetSharedInstance. It loads the JSON, keeps the level list
 * and the monster, ammo and resource tables, and brings the saved level back into range. NextLevel
 * then fills the wave ids, RequiredWaves and star thresholds for the current level. SetWaveIDData
 * reads one wave table in the shape of the data's waves entries. The data holds numbers as strings
 * and parses them with int.Parse, so a missing or non-numeric field throws.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Sling King's data, read from JWSK_SlingKing/Data/JWSK_GameData under Resources: the levels
/// with their waves and star thresholds, the waves, the monsters, the ammo and the colours. The
/// level reached is kept in PlayerPrefs.
/// </summary>
public class JWSK_DataManager
{
    private static JWSK_DataManager sharedInstance;

    private Hashtable gameData;
    private ArrayList levels;
    private int playedLevel;

    public string[] waveIdsList;
    public Hashtable RequiredWaves = new Hashtable();
    public string[] monstersList;
    public int noOfLaunchers;
    public int noOfMonsterRows;
    public string[] ammoSequenceList;
    public int PerfectScore;
    public Hashtable monsterObjects;
    public Hashtable ammoObjects;
    public Hashtable resourceObjects;
    public string oneLetterPerLauncher;
    public int TwoStarThreshold;
    public int ThreeStarThreshold;
    public int FourStarThreshold;
    public int FiveStarThreshold;
    public int currentLevel;
    public bool isRetry;

    public static JWSK_DataManager GetSharedInstance()
    {
        if (sharedInstance == null)
        {
            sharedInstance = new JWSK_DataManager();
        }
        return sharedInstance;
    }

    private JWSK_DataManager()
    {
        TextAsset data = LoadLocalGame.getAssetAccordingToAvailableResource("JWSK_SlingKing/Data/JWSK_GameData") as TextAsset;
        gameData = data.text.hashtableFromJson();
        levels = (ArrayList)gameData["levels"];
        monsterObjects = (Hashtable)gameData["monsters"];
        ammoObjects = (Hashtable)gameData["ammo"];
        resourceObjects = (Hashtable)gameData["resources"];
        // A missing key reads as 0, the first entry of the zero-based levels list.
        currentLevel = PlayerPrefs.GetInt("JWSK_CurrentLevel");
        // A saved index past the end would make NextLevel's levels lookup throw, so it is wrapped
        // first.
        ChangeGameMode();
    }

    /// <summary>
    /// Loads the current level's waves and thresholds; after a retry, the level just played.
    /// </summary>
    public void NextLevel()
    {
        // A retry reloads the level last loaded, even if currentLevel was moved on since then.
        if (isRetry)
        {
            currentLevel = playedLevel;
            isRetry = false;
        }
        playedLevel = currentLevel;
        Hashtable level = (Hashtable)levels[currentLevel];
        waveIdsList = (string[])((ArrayList)level["waves"]).ToArray(typeof(string));
        Hashtable waves = (Hashtable)gameData["waves"];
        // Existing keys are overwritten, but entries from levels loaded earlier stay in the table
        // alongside these.
        foreach (string waveId in waveIdsList)
        {
            RequiredWaves[waveId] = waves[waveId];
        }
        oneLetterPerLauncher = (string)level["oneLetterPerLauncher"];
        TwoStarThreshold = int.Parse((string)level["TwoStarThreshold"]);
        ThreeStarThreshold = int.Parse((string)level["ThreeStarThreshold"]);
        FourStarThreshold = int.Parse((string)level["FourStarThreshold"]);
        FiveStarThreshold = int.Parse((string)level["FiveStarThreshold"]);
    }

    public void SetWaveIDData(Hashtable waveData)
    {
        monstersList = (string[])((ArrayList)waveData["monsters"]).ToArray(typeof(string));
        noOfLaunchers = int.Parse((string)waveData["noOfLaunchers"]);
        noOfMonsterRows = int.Parse((string)waveData["noOfMonsterRows"]);
        ammoSequenceList = (string[])((ArrayList)waveData["ammoSequence"]).ToArray(typeof(string));
        PerfectScore = int.Parse((string)waveData["PerfectScore"]);
    }

    /// <summary>
    /// Once the last level is passed, the game starts over from the first.
    /// </summary>
    public void ChangeGameMode()
    {
        // With 10 levels, a currentLevel of 10 becomes 0, while 9 is kept.
        if (currentLevel >= levels.Count)
        {
            currentLevel = 0;
        }
    }

    public void CalculateResultAndSave()
    {
        // Only the level index is stored; whether it advances depends on what callers set before
        // this.
        PlayerPrefs.SetInt("JWSK_CurrentLevel", currentLevel);
    }
}
