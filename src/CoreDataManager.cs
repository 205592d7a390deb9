/*
 * The constructor reads totalLevels from the default categories data even when a save exists, so
 * the category id must be present there. The setters change memory only. Nothing reaches
 * PlayerPrefs until saveManager writes the results, level and status together. The tracing game's
 * data manager edits the dictionary returned by getResultDict in place and then calls saveManager.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// A category's progress: its result dictionary (per result key: attempted, solved, levelAttempts,
/// levelCorrects, hasMastered), current level and status (1 once finished), kept in PlayerPrefs
/// under "CoreData_" and the category id. A category never saved starts from the default categories
/// data: zero results, level 1, status 0.
/// </summary>
public class CoreDataManager
{
	private int categoryId;
	private int totalLevels;
	private Hashtable resultDict;
	private int currentLevel;
	private int categoryStatus;

	public CoreDataManager(int _categoryId)
	{
		categoryId = _categoryId;
		Hashtable categoryData = CategoriesData.getSharedData(null).getCategoryDataForId(categoryId);
		totalLevels = AGGameState.GetAsInt(categoryData["totalLevels"]);

		Hashtable saved = PlayerPrefs.GetString(PrefsKey()).hashtableFromJson();
		// A saved state replaces the defaults entirely, so result keys added to the categories
		// data after the save are not merged in.
		if (saved != null) {
			resultDict = (Hashtable)saved["results"];
			currentLevel = AGGameState.GetAsInt(saved["currentLevel"]);
			categoryStatus = AGGameState.GetAsInt(saved["categoryStatus"]);
			return;
		}
		resultDict = new Hashtable();
		// One entry is made per result key in the category data; a repeated key there would make
		// Hashtable.Add throw.
		foreach (string key in (ArrayList)categoryData["results"]) {
			Hashtable result = new Hashtable();
			result.Add("attempted", 0);
			result.Add("solved", 0);
			result.Add("levelAttempts", 0);
			result.Add("levelCorrects", 0);
			result.Add("hasMastered", false);
			resultDict.Add(key, result);
		}
		currentLevel = 1;
		categoryStatus = 0;
	}

	private string PrefsKey()
	{
		return "CoreData_" + categoryId;
	}

	public Hashtable getResultDict() { return resultDict; }
	public void setResultDict(Hashtable _resultDict) { resultDict = _resultDict; }
	public int getCurrentLevel() { return currentLevel; }
	public void setCurrentLevel(int _level) { currentLevel = _level; }
	public int getCategoryStatus() { return categoryStatus; }
	public void setCategoryStatus(int _status) { categoryStatus = _status; }
	public int getTotalLevels() { return totalLevels; }

	public void saveManager()
	{
		Hashtable saved = new Hashtable();
		saved.Add("results", resultDict);
		saved.Add("currentLevel", currentLevel);
		saved.Add("categoryStatus", categoryStatus);
		// The live result dictionary is serialised, so in-place edits made through getResultDict
		// are stored as well.
		PlayerPrefs.SetString(PrefsKey(), saved.toJson());
		PlayerPrefs.Save();
	}

	public void LogProgressionData(int _fromLevel, int _toLevel, float _threshold, int _attempts, int _corrects)
	{
		Debug.Log(string.Format("category {0}: level {1} to {2}, threshold {3}, {4} of {5} correct", categoryId, _fromLevel, _toLevel, _threshold, _corrects, _attempts));
	}
}
