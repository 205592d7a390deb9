using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The categories data of a file under Resources (JSON): "games" holds each game's data by its
/// AGGameIndex name, "categories" each category's total levels and result keys by its id. A file
/// is read once and shared.
/// </summary>
public class CategoriesData
{
	public const string DEFAULT_FILE = "CategoriesData";

	private static Dictionary<string, CategoriesData> sharedData = new Dictionary<string, CategoriesData>();

	private Hashtable allData;

	private CategoriesData(string file)
	{
		TextAsset data = (TextAsset)Resources.Load(file);
		allData = data.text.hashtableFromJson();
	}

	// A null file means the default categories data file.
	public static CategoriesData getSharedData(string file)
	{
		if (file == null)
			file = DEFAULT_FILE;
		if (!sharedData.ContainsKey(file))
			sharedData.Add(file, new CategoriesData(file));
		return sharedData[file];
	}

	public Hashtable getGameDataForIndex(AGGameIndex gameIndex)
	{
		Hashtable games = (Hashtable)allData["games"];
		return (Hashtable)games[gameIndex.ToString()];
	}

	public Hashtable getCategoryDataForId(int categoryId)
	{
		Hashtable categories = (Hashtable)allData["categories"];
		return (Hashtable)categories[categoryId.ToString()];
	}
}
