/*
 * Holds level and score state for the shapes drawing game. The constructor reads the "allShapes"
 * level table from a category data file and loads the core results dictionary for category 23.
 * fetchLevelData must run before currentLevelData is read. It resolves the current level from
 * PlayerPrefs, falling back to level 1, and it collects the shape names of levels 1 through 10.
 * calculateResult adds attempts to a shape's stored counters and saves them, together with the
 * current level, through CoreDataManager.
 */
using UnityEngine;
using System;
using System.Collections;

public class SHW_DS_DataManager
{
	Hashtable allLevels;
	Hashtable allCategoriesCoreData;
	public int currentLevel;
	
	public Hashtable currentLevelData;
	
	/// <summary>
	/// This id selects the core results dictionary that the constructor loads.
	/// </summary>
	public int currentCategoryID = 23;
	public string currentCategory = "Drawing Shapes";
	
	public ArrayList allShapesArray = new ArrayList();
	
	CoreDataManager coreManager;
	
	public SHW_DS_DataManager (AGGameIndex gameIndex , int  categoryIndex, string file)
	{
		CategoriesData categoryData = CategoriesData.getSharedData(file);
	
		Hashtable details = categoryData.getGameDataForIndex(gameIndex);
		allLevels = (Hashtable)details["allShapes"];
		coreManager = new CoreDataManager(currentCategoryID);
		allCategoriesCoreData = coreManager.getResultDict();
		
		// PlayerPrefs returns 0 when the key has never been stored.
		currentLevel = PlayerPrefs.GetInt("currentLevel");
	}
	
	public void fetchLevelData ()
	{
		if (allLevels == null) {
		
			Debug.Log("Exception: level data not available ... something wrong with plist");
			return;
		}
		
		currentLevel = PlayerPrefs.GetInt("currentLevel");
		// A stored 0 means no level has been saved yet, so the game starts at level 1 and writes
		// that back.
		if(currentLevel == 0) {
			currentLevel = 1;
			}
		
		Debug.Log("DS_Level: "+ currentLevel);
		PlayerPrefs.SetInt("currentLevel", currentLevel);
		
		// For example, level 4 gives the key "level4".
		string levelKey = string.Format("level{0}", currentLevel);
		currentLevelData = (Hashtable) allLevels[levelKey];
		
		// if level data for selected level is not available load with data of level1
		if (currentLevelData == null) {
		
			Debug.Log("Exception: not data for current level available ... trying level1 ...");
			currentLevelData = (Hashtable) allLevels["level1"];
			
			if (currentLevelData == null) {
			
				Debug.Log("Exception: not data for any level available ... terminate");
				return;
				}
			}
		
		allShapesArray = new ArrayList();
		
		// This loop requires keys level1 through level10 to exist; a missing entry would yield
		// null and fail on the next index.
		for(int i = 1; i <= 10; i++)
		{
			string levelKey1 = string.Format("level{0}", i);
			Hashtable currentLevelData1 = (Hashtable) allLevels[levelKey1];
			
			string shapeName = (string) currentLevelData1["shapeName"];
			
			allShapesArray.Add(shapeName);
		}
	}
	
	public ArrayList getShapesArray()
	{
		// Replaces whatever fetchLevelData stored with the strings "01" through "09".
		allShapesArray = new ArrayList();
		for(int i = 1; i <= 9; i++)
		{
			string shapeIndex = "0"+i.ToString();
			allShapesArray.Add(shapeIndex);
		}
		
		return allShapesArray;
	}
	
	public void calculateResult(int attempts, string shapeName) {
		
		// if core data manager is not instanciated return
		if (coreManager == null) {
			return;
			}
		
		string categoryKey = string.Format(shapeName);
		// Results are stored per shape name, so an unknown name leaves the counters untouched.
		Hashtable categoryResultsHash = (Hashtable) allCategoriesCoreData[categoryKey];
		
		// if no data for current game category in core categories data ...return
		if (categoryResultsHash == null) {
			return;
			}
		
		int currentLevelAttempts = SSS_Constants.GetAsInt(categoryResultsHash["levelAttempts"]);
		int currentAttemptedQuestions = SSS_Constants.GetAsInt(categoryResultsHash["attempted"]);
		
		// Both counters grow by the same amount, e.g. stored 5 and 2 with attempts 3 become 8 and
		// 5.
		currentLevelAttempts += attempts;
		currentAttemptedQuestions += attempts;
		
		categoryResultsHash["attempted"] = currentAttemptedQuestions;
		categoryResultsHash["levelAttempts"] = currentLevelAttempts;
		
		saveData();
		
	}
	
	public void levelCompleteWithThreshold(){
		
		// Levels wrap around: 3 becomes 4, and 10 returns to 1.
		if (currentLevel < 10) {
			
			currentLevel ++;
			} 
		else {
			currentLevel = 1;
		}
		PlayerPrefs.SetInt ("currentLevel", currentLevel);
		}
	
	// set core current level from menu scene
	public void setCoreCurrentLevel(int level) {
		Debug.Log("Level val: "+level+ " set from shapes menu");
		
		// This changes only the core manager, not currentLevel or PlayerPrefs.
		coreManager.setCurrentLevel(level);
		}
	
	public void saveDataWithScreenShot(string objectName, byte[] screenshot) {
		}
	
	
	public void saveData() {
	
		// The level and results are handed over first, so saveManager writes the updated values.
		coreManager.setCurrentLevel (currentLevel);
		coreManager.setResultDict (allCategoriesCoreData);
		coreManager.saveManager ();
		}
}
