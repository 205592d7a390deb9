using UnityEngine;
using System.Collections;

/// <summary>
/// Tallies a level's answers, in all and for each sub type (the count asked for).
/// </summary>
public class SOQ_ScoreController
{
	public static int numberOfQuestionsPlayed = 0;
	int attempts;
	int corrects;
	Hashtable subTypeResults = new Hashtable ();

	public void updateCategoryResultandSubType (int subType, bool isCorrect)
	{
		int[] result = (int[])subTypeResults [subType];
		if (result == null) {
			result = new int[2];
			subTypeResults [subType] = result;
		}
		attempts++;
		result [0]++;
		if (isCorrect) {
			corrects++;
			result [1]++;
		}
	}

	/// <summary>Ends a level: counts it as a question played and logs its result.</summary>
	public void calculateLevelResult ()
	{
		numberOfQuestionsPlayed++;
		foreach (DictionaryEntry entry in subTypeResults)
			Debug.Log ("Sub type " + entry.Key + ": " + ((int[])entry.Value) [1] + " of " + ((int[])entry.Value) [0]);
		Debug.Log ("Level result: " + corrects + " of " + attempts + ", questions played: " + numberOfQuestionsPlayed);
	}
}
