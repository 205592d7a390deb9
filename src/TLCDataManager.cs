using UnityEngine;
using System.Collections;

/// <summary>
/// The lowercase tracing game's questions: the progression data's Questions in turn, each the
/// letters on screen, the next one kept in PlayerPrefs under "TLCQuestionIndex". The letters
/// together are the question's word to trace, e.g. "sh".
/// </summary>
public class TLCDataManager
{
	ArrayList allQuestions;
	int currentQuestionIndex;
	ArrayList lettersOnScreen;
	public string TraceAlphabetInCurrentQuestion;
	public int QuestionInSet;

	public TLCDataManager()
	{
		TextAsset data = Resources.Load(TLCConstants.PROGRESSION_DATA) as TextAsset;
		Hashtable gameData = null;
		if (data != null && PListManager.ParsePListFile(data.text, ref gameData))
			allQuestions = (ArrayList)gameData["Questions"];
	}

	public void fetchLevelData()
	{
		QuestionInSet = allQuestions.Count;
		// After the last question the order starts again from the first.
		currentQuestionIndex = PlayerPrefs.GetInt("TLCQuestionIndex");
		if (currentQuestionIndex >= allQuestions.Count)
			currentQuestionIndex = 0;
	}

	public void fetchNextQuestionData()
	{
		lettersOnScreen = (ArrayList)allQuestions[currentQuestionIndex];
		TraceAlphabetInCurrentQuestion = string.Concat(lettersOnScreen.ToArray());
		PlayerPrefs.SetInt("TLCQuestionIndex", currentQuestionIndex + 1);
	}

	public ArrayList GetLettersOnScreen()
	{
		return lettersOnScreen;
	}

	public void saveScreenshot(byte[] png)
	{
		AGGameState.saveImageToGallery(png, "TracingLowerCase_Screenshot", TraceAlphabetInCurrentQuestion);
	}
}
