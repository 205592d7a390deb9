using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One question of a level, read from the game's level table (SOQ_Levels). A level missing from
/// the table falls back to the first one listed, which getCurrentLevelNo then reports.
/// </summary>
public class SOQ_QuestionData
{
	public string Type;
	public int MaxQ;
	public int NoOfBusAtATime;
	public int NumberOfGroupsAtATime;
	public bool ShowReferent;
	public ArrayList allQuestionOptionsInPlistAtLevel;
	public ArrayList answers;
	public ArrayList noOnHomes;
	/// <summary>The first group is the question's target: the bus gets its count of seats.</summary>
	public ArrayList availableGroups;
	int currentLevelNo;

	public SOQ_QuestionData (int levelNo, Hashtable coreData)
	{
		TextAsset table = Resources.Load ("SenseOfQuantity/SOQ_Levels") as TextAsset;
		string[] level = null;
		foreach (string line in table.text.Split ('\n')) {
			string[] columns = line.Trim ().Split (new char[] {' ', '\t'}, StringSplitOptions.RemoveEmptyEntries);
			if (columns.Length < 10 || columns [0].StartsWith ("#"))
				continue;
			if (level == null || int.Parse (columns [0]) == levelNo)
				level = columns;
			if (int.Parse (columns [0]) == levelNo)
				break;
		}
		currentLevelNo = int.Parse (level [0]);
		Type = level [1];
		MaxQ = int.Parse (level [2]);
		NoOfBusAtATime = int.Parse (level [3]);
		NumberOfGroupsAtATime = int.Parse (level [4]);
		ShowReferent = bool.Parse (level [5]);
		allQuestionOptionsInPlistAtLevel = readList (level [6]);
		answers = shuffle (readList (level [7]));
		noOnHomes = readList (level [8]);
		availableGroups = shuffle (readList (level [9]));
	}

	static ArrayList readList (string column)
	{
		ArrayList list = new ArrayList ();
		if (column != "-")
			foreach (string number in column.Split (','))
				list.Add (int.Parse (number));
		return list;
	}

	static ArrayList shuffle (ArrayList list)
	{
		for (int i = list.Count - 1; i > 0; i--) {
			int j = UnityEngine.Random.Range (0, i + 1);
			object swap = list [i];
			list [i] = list [j];
			list [j] = swap;
		}
		return list;
	}

	public int getCurrentLevelNo ()
	{
		return currentLevelNo;
	}
}
