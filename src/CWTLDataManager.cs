using UnityEngine;
using System.Collections;

/// <summary>
/// The order of the tracing game's shapes: the shapes of its data file in turn, the next one kept
/// in PlayerPrefs under "CWTLShapeIndex"; and the category's results (attempted, solved).
/// </summary>
public class CWTLDataManager
{
	ArrayList allShapes;
	int currentShapeIndex;
	public string currentShapeName;

	CoreDataManager coreManager;

	// A null file means the game's own data file.
	public CWTLDataManager(AGGameIndex gameIndex, int categoryIndex, string file)
	{
		TextAsset data = Resources.Load(file == null ? CWTLConstants.DATA_FILE : file) as TextAsset;
		Hashtable gameData = null;
		if (data != null && PListManager.ParsePListFile(data.text, ref gameData))
			allShapes = (ArrayList)gameData["Shapes"];
		coreManager = new CoreDataManager(CWTLConstants.CAT_ID);
	}

	public void fetchLevelData()
	{
		if (allShapes == null) {
			Debug.Log("Exception: shape data not available ... something wrong with plist");
			return;
		}
		// After the last shape the order starts again from the first.
		currentShapeIndex = PlayerPrefs.GetInt("CWTLShapeIndex");
		if (currentShapeIndex >= allShapes.Count)
			currentShapeIndex = 0;
	}

	public void fetchNextQuestionData()
	{
		if (allShapes == null)
			return;
		currentShapeName = (string)((Hashtable)allShapes[currentShapeIndex])["ShapeName"];
		PlayerPrefs.SetInt("CWTLShapeIndex", currentShapeIndex + 1);
	}

	// Every stroke is an attempt and every wrong stroke a failed one, so a traced shape adds one solved.
	public void calculateResult(int attempts, int wrongs)
	{
		Hashtable results = (Hashtable)coreManager.getResultDict()["Results"];
		results["attempted"] = AGGameState.GetAsInt(results["attempted"]) + attempts;
		results["solved"] = AGGameState.GetAsInt(results["solved"]) + attempts - wrongs;
		coreManager.saveManager();
	}

	public void saveScreenshot(byte[] png)
	{
		AGGameState.saveImageToGallery(png, "TracingLines_Screenshot", currentShapeName);
	}
}
