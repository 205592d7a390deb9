/*
 * Tracks progress through the levels of one category. The constructor loads the level table and
 * the saved results through CoreDataManager, then fetchLevelData picks a level and reads its
 * settings. fetchNextQuestionData picks each round's slot count. calculateResult adds the round's
 * counts to the "Numbers" entry and decides mastery. On mastery, levelCompleteWithThreshold
 * chooses the next level, records stats and resets per-level counters. saveData writes the current
 * level and results through coreManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MQDataManager
{
	Hashtable allLevels;
	Hashtable allCategoriesCoreData;
	
	/// <summary>
	/// These are fractions compared against corrects divided by attempts. They are multiplied by
	/// 100 when saved as percentages.
	/// </summary>
	float easyThreshold;
	float hardThreshold;
	
	int failEasyGoto;
	int succeedHardGoto;
	int minQuestions;
	int maxQuestions;
	
	CoreDataManager coreManager;
	
	ArrayList slotsForLevel;
	
	bool hasMastered;
	
	public int currentLevel;
	public int preview;
	
	public int currentSlots = 6;
	public MQMatchingType matchingType = MQMatchingType.MQMatchingNumberToNumber;
	
	/// <summary>
	/// coreManager is built from this value in the constructor, so changing the field later does
	/// not affect which category is saved.
	/// </summary>
	public int currentCategoryID = 170;
	public string currentCategory = "MemorySkill2";
	
	public MQDataManager(AGGameIndex gameIndex, int categoryIndex, string file)
	{
		CategoriesData data = CategoriesData.getSharedData(file);
		Hashtable gameData = data.getGameDataForIndex(gameIndex);
		allLevels = (Hashtable)gameData["allLevels"];	
		coreManager = new CoreDataManager(currentCategoryID);
		allCategoriesCoreData = coreManager.getResultDict();
		fetchLevelData();
	}
	
	// Fetching data at the start of game
	public void fetchLevelData()
	{
		// Check if level data is null
		if(allLevels == null)
		{
			Debug.Log("Exception: level data not available ... something wrong with plist");
			return;
		}
		// The integer Range excludes its upper bound, so the level is 4 to 15, chosen at random on
		// each fetch.
		currentLevel = Random.Range(4, 16);
		// Check for current level
		string  levelKey = string.Format("level{0}", currentLevel);
		Hashtable levelData = (Hashtable)allLevels[levelKey];
		if(levelData == null)
		{
			Debug.Log("Exception: not data for current level available ... trying level1 ...");
			// Try level 1 again 
			levelData = (Hashtable)allLevels["level1"];
			if(levelData == null)
			{				
				Debug.Log("Exception: not data for any level available ... terminate");
				// When both lookups fail, the thresholds, limits and slots keep their previous
				// values.
				return;
			}
		}
		
		easyThreshold = GetAsFloat(levelData["easyThreshold"]);
		hardThreshold = GetAsFloat(levelData["hardThreshold"]);
		failEasyGoto = GetAsInt(levelData["failEasyGoto"]);
		succeedHardGoto = GetAsInt(levelData["succeedHardGoto"]);
		
		minQuestions = GetAsInt(levelData["minQuestions"]);
		maxQuestions = GetAsInt(levelData["maxQuestions"]);
		preview = GetAsInt(levelData["showPreview"]);
		slotsForLevel = (ArrayList)levelData["slots"];	
		// The stored integer maps directly onto MQMatchingType by position.
		matchingType = (MQMatchingType)GetAsInt(levelData["type"]);
	}
	
	public void fetchNextQuestionData()
	{
		// Every slot count in the level's list is equally likely, and duplicates in the list
		// weight the choice.
		int randomKey = Random.Range(0, slotsForLevel.Count);
		currentSlots = GetAsInt(slotsForLevel[randomKey]);
	}
	
	public bool calculateResult(int attempts, int corrects)
	{
		if(coreManager == null)
		{
			return false;
		}
		// Read Data from Dictionary
		// Numbers is the categoryKey
		string categoryKey = string.Format("Numbers");
		// All progress is kept under the "Numbers" entry. Without it, nothing is updated or saved.
		Hashtable dictToRead = (Hashtable)allCategoriesCoreData[categoryKey];
		
		
		if(dictToRead == null)
		{
			return false;
		}
		Debug.Log("reading values from dict");
		// Read all values from Dict
		int levelAttempts = GetAsInt(dictToRead["levelAttempts"]);
		int levelCorrects = GetAsInt(dictToRead["levelCorrects"]);
		int attempted = GetAsInt(dictToRead["attempted"]);
		int solved = GetAsInt(dictToRead["solved"]);
		// The stored value must be a boxed bool for this unboxing to succeed.
		hasMastered = (bool)dictToRead["hasMastered"];
		
		Debug.Log("reading end");
		
		// Level Specific
		levelAttempts += attempts;
		levelCorrects += corrects;
		
		// Overall
		attempted = attempted + attempts;
		solved = solved + corrects;
		
		Debug.Log("calculating threshold");
		// Level Stats
		float obtainedLevelThreshold = ((float)levelCorrects) / ((float)levelAttempts);
		// Mastery is judged only once minQuestions is reached. With minQuestions 10 and
		// easyThreshold 0.6, a score of 7/10 is mastered and 5/10 is not.
		if(levelAttempts >= minQuestions)
		{
			if(obtainedLevelThreshold < easyThreshold)
			{
				hasMastered = false;
			}
			else
			{
				hasMastered = true;
			}
		}
		
		// Check if reached maximum threshold
		if(levelAttempts >= maxQuestions)
		{
			hasMastered = true;
		}
		
		// The updated totals are written back first, because completeCurrentLevel rereads them
		// from this dictionary.
		dictToRead["attempted"] = attempted;
		dictToRead["solved"] = solved;
		dictToRead["levelAttempts"] = levelAttempts;
		dictToRead["levelCorrects"] = levelCorrects;
		dictToRead["hasMastered"] = hasMastered;
		
		bool didCompleteLevel = false;
		
		if(hasMastered)
		{
			completeCurrentLevel();
			didCompleteLevel = true;
		}
		// In the mastery case the counters have already been reset after the inner save, so this
		// second save persists the reset values.
		saveData();
		return didCompleteLevel;
	}
	
	// Complete level specific stats
	void completeCurrentLevel()
	{
		// Calculate level threshold
		
		// Numbers is the categoryKey
		int levelAttempts = 0;
		int levelCorrects = 0;
		
		string categoryKey = string.Format("Numbers");
		Hashtable dictToRead = (Hashtable)allCategoriesCoreData[categoryKey];
		
		levelAttempts += GetAsInt(dictToRead["levelAttempts"]);
		levelCorrects += GetAsInt(dictToRead["levelCorrects"]);
		
		UnityEngine.Debug.Log("Calculating level threshold");
		// The ratio is recomputed from the stored totals rather than passed in.
		float levelThreshold = (float)levelCorrects / (float)levelAttempts;
		
		levelCompleteWithThreshold(levelThreshold, levelAttempts, levelCorrects);
	}
	
	/// <summary>
	/// Uses three bands: below easy goes to failEasyGoto, from easy up to hard advances one level,
	/// and at or above hard goes to succeedHardGoto. With easy 0.5 and hard 0.8, a score of 0.65 at
	/// level 7 moves to level 8. In the middle band at the last level, nothing is recorded and the
	/// level stays the same.
	/// </summary>
	public void levelCompleteWithThreshold(float obtainedThreshold, int levelAttempts, int levelCorrects)
	{
		// Set Current Level
		int currle = currentLevel;
		if(obtainedThreshold < easyThreshold)
		{
			currentLevel = failEasyGoto;
			
			AGGameState.saveLevelStatsDictionaryForSkillId(currentCategoryID, currentCategory, 
															currle, easyThreshold*100, hardThreshold*100, 
															obtainedThreshold*100, hasMastered, AGLevelSnapshotType.K_Percentage);
		}
		else if(obtainedThreshold >= easyThreshold && obtainedThreshold < hardThreshold)
		{
			if(currentLevel < coreManager.getTotalLevels())
			{
				currentLevel++;
				
				AGGameState.saveLevelStatsDictionaryForSkillId(currentCategoryID, currentCategory, 
																currle, easyThreshold*100, hardThreshold*100, 
																obtainedThreshold*100, hasMastered, AGLevelSnapshotType.K_Percentage);
				
				AGGameState.fireNewsFeedForSkill(currentCategory, currentCategoryID, currle, AGNewsFeedType.AGNewsFeedTypeLevel);
			}
		}
		else if(obtainedThreshold >= hardThreshold)
		{
			currentLevel = succeedHardGoto;
			
			AGGameState.saveLevelStatsDictionaryForSkillId(currentCategoryID, currentCategory, 
															currle, easyThreshold*100, hardThreshold*100, 
															obtainedThreshold*100, hasMastered, AGLevelSnapshotType.K_Percentage);
			
			AGGameState.fireNewsFeedForSkill(currentCategory, currentCategoryID, currle, AGNewsFeedType.AGNewsFeedTypeLevel);
		}
		coreManager.setCurrentLevel(currentLevel);
		
		// The category is marked finished only once, when the completed level was the last one and
		// its status was still 0.
		if(currle == coreManager.getTotalLevels() && coreManager.getCategoryStatus() == 0)
		{
			coreManager.setCategoryStatus(1);
			AGGameState.fireNewsFeedForSkill(currentCategory, currentCategoryID, currle, AGNewsFeedType.AGNewsFeedTypeCategory);
		}		
		UnityEngine.Debug.Log("Level changed");
		// This saves before the reset below, so the reset counters reach storage only through a
		// later saveData call.
		saveData();
		coreManager.LogProgressionData(currle, currentLevel, obtainedThreshold, levelAttempts, levelCorrects);
		resetLevelSpecificData();
	}
	
	public void saveData()
	{
		coreManager.setCurrentLevel(currentLevel);	
		coreManager.setResultDict(allCategoriesCoreData);
		coreManager.saveManager();
	}
	
	/// <summary>
	/// Counters are cleared for every category in the results, not only "Numbers".
	/// </summary>
	void resetLevelSpecificData()
	{
		foreach(string key in allCategoriesCoreData.Keys)
		{
			Hashtable dataToReset = (Hashtable) allCategoriesCoreData[key];
			dataToReset["levelAttempts"] = 0;	
			dataToReset["levelCorrects"] = 0;	
			dataToReset["hasMastered"] = false;	
		}
	}
	
	/// <summary>
	/// null gives 0, and boxed int, long, float and double are converted. Other types throw at the
	/// final cast.
	/// </summary>
	public float GetAsFloat(System.Object theObject)
	{
	    if (theObject == null )
	        return 0;
	
	    else if ((theObject).GetType() == typeof(int))
	        return (int) theObject;
	
	    else if ((theObject).GetType() == typeof(long))
	        return (long) theObject;
	
	    else if ((theObject).GetType() == typeof(float))
	        return (float) theObject;
	
	    else if ((theObject).GetType() == typeof(double))
	        return (float)(double) theObject;
	    else
	        return (float) theObject;
	}
	
	/// <summary>
	/// There is no string case here, so a numeric string throws instead of being parsed. Float and
	/// double values are truncated toward zero.
	/// </summary>
	public int GetAsInt(System.Object theObject)
	{
	    if (theObject == null )
	        return 0;
	
	    else if ((theObject).GetType() == typeof(int))
	        return (int) theObject;
	
	    else if ((theObject).GetType() == typeof(long))
	        return (int) ((long) theObject);
	
	    else if ((theObject).GetType() == typeof(float))
	        return (int) ((float) theObject);
	
	    else if ((theObject).GetType() == typeof(double))
	        return (int) ((double) theObject);
	
	    else
	        return (int) theObject;
	}
}
