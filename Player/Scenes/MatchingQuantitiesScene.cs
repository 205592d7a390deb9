// The matching-quantities game's data, as its game holds it: a caller, standing for
// the game's controller (not among the files), makes MQDataManager over the categories data and
// prints what the send commands ask of it.
using System.Collections;
using UnityEngine;
using static SceneKit;

public static class MatchingQuantitiesScene
{
	[Scene ("MatchingQuantities")]
	static void Build ()
	{
		MainCamera (new Vector3 (0, 0, -10), 5f);
		Obj ("MatchingGame", Vector3.zero).AddComponent<MatchingQuantitiesCaller> ();
	}
}

/// <summary>Creates the data manager at Start and prints its level, slots and results.</summary>
public class MatchingQuantitiesCaller : MonoBehaviour
{
	MQDataManager data;

	void Start ()
	{
		data = new MQDataManager (AGGameIndex.k_JungleWorld_MatchingQuantities, 0, null);
		EngineHost.Effect ("level " + data.currentLevel + ", type " + data.matchingType + ", preview " + data.preview);
	}

	void NextQuestion ()
	{
		data.fetchNextQuestionData ();
		EngineHost.Effect ("slots " + data.currentSlots);
	}

	void Result (string attemptsAndCorrects)
	{
		string[] n = attemptsAndCorrects.Split (',');
		EngineHost.Effect ("result " + data.calculateResult (int.Parse (n [0]), int.Parse (n [1])));
	}

	void LevelComplete (float threshold)
	{
		data.levelCompleteWithThreshold (threshold, 10, (int)(threshold * 10));
		EngineHost.Effect ("level " + data.currentLevel);
	}

	void Shuffle ()
	{
		ArrayList list = new ArrayList { 1, 2, 3, 4, 5, 6 };
		EngineHost.Effect ("shuffled " + string.Join (" ", MQConstants.shuffleList (list).ToArray ()) + ", as float " + MQConstants.GetAsFloat (3.5));
	}
}
