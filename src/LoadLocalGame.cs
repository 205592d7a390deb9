using UnityEngine;

/// <summary>
/// Loads a game's asset by its path under Resources.
/// </summary>
public class LoadLocalGame
{
	public static Object getAssetAccordingToAvailableResource(string path)
	{
		return Resources.Load(path);
	}

	public static T getAssetAccordingToAvailableResource<T>(string path) where T : Object
	{
		return Resources.Load<T>(path);
	}
}
