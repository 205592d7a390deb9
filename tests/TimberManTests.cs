using System.Linq;
using UnityEngine;
using Xunit;

public class TimberManTests
{
	[Fact]
	public void ChopsCountAndTheGameOverScreenKeepsTheBestScore ()
	{
		Run run = new Run ("TimberMan", seed: 5);
		TextMesh score = Run.Find ("Score").GetComponent<TextMesh> ();
		// Before the handler registers at 0.25 s a tap does nothing.
		run.Do ("tap 200 400", "wait 0.3");
		Assert.Equal ("0", score.text);
		string[] chop = run.Do ("tap 200 400", "wait 0.3");
		Assert.Contains ("play timberman_chop on Player", chop);
		Assert.Equal ("1", score.text);
		Assert.Equal (12.5f, EngineHost.SceneObjects ().Where (g => g.name.StartsWith ("WoodPiece")).Max (g => g.transform.position.y), 3);
		// Nothing more is tapped: the timer runs out and the game-over screen shows the scores.
		run.Do ("wait 9");
		Assert.Equal ("1", Run.Find ("CurrentScore").GetComponent<TextMesh> ().text);
		Assert.Equal ("1", Run.Find ("BestScore").GetComponent<TextMesh> ().text);
		Assert.Null (GameObject.Find ("Player"));
		Assert.Equal (1, PlayerPrefs.GetInt ("BestScore"));
		Run.NoExceptions ();

		// The best score is still there in a second run, and PlayBTN loads the game again.
		Run second = new Run ("TimberMan", seed: 5, freshPrefs: false);
		Assert.Equal (1, PlayerPrefs.GetInt ("BestScore"));
		second.Do ("wait 0.3", "tap 200 400", "wait 9");
		Camera cam = Camera.main;
		Vector3 button = cam.WorldToScreenPoint (Run.Find ("PlayBTN").transform.position);
		string[] again = second.Do ("tap " + button.x + " " + button.y);
		Assert.Contains ("scene loaded: TimberMan", again);
	}

	[Fact]
	public void ABranchComingDownOntoThePlayersSideEndsTheGame ()
	{
		Run run = new Run ("TimberMan", seed: 3);
		// With seed 3 the second piece has its branch on the player's (left) side.
		string[] effects = run.Do ("wait 0.3", "tap 200 400", "wait 0.3");
		Assert.Contains ("play Action_Dead on Player", effects);
		Assert.Null (Run.Find ("Player").GetComponent<BoxCollider2D> ());
	}
}
