// Stand-in for the expansion-file download plugin: the expansion folder of the app, its main
// expansion file when present, and a download that is asked for (printed) but not made.
using System.IO;
using UnityEngine;

public static class GooglePlayDownloader
{
	public static string GetExpansionFilePath ()
	{
		return Path.Combine (Application.persistentDataPath, "Android", "obb", Application.bundleIdentifier);
	}

	/// <summary>The main expansion file of this version, or null when it isn't there.</summary>
	public static string GetMainOBBPath (string expansionFilePath)
	{
		string main = Path.Combine (expansionFilePath, "main." + Application.version + "." + Application.bundleIdentifier + ".obb");
		return File.Exists (main) ? main : null;
	}

	public static void FetchOBB ()
	{
		EngineHost.Effect ("expansion file download asked: " + GetExpansionFilePath ());
	}
}
