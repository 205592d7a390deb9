// A level label, as a game's screen holds one: a TextMesh with AGCurrentLevel, and a caller,
// driven with send, that sets the level through it and prints what it reads back.
using UnityEngine;
using static SceneKit;

public static class CurrentLevelScene
{
	[Scene ("CurrentLevel")]
	static void Build ()
	{
		MainCamera (new Vector3 (0, 0, -10), 5f);
		GameObject label = Obj ("LevelLabel", new Vector3 (0, 3, 0));
		label.AddComponent<TextMesh> ();
		label.AddComponent<AGCurrentLevel> ();
		label.AddComponent<CurrentLevelCaller> ();
	}
}

public class CurrentLevelCaller : MonoBehaviour
{
	void SetLevel (string level)
	{
		AGCurrentLevel label = GetComponent<AGCurrentLevel> ();
		label.CurrentLevel = level;
		EngineHost.Effect ("current level " + label.CurrentLevel);
	}
}
