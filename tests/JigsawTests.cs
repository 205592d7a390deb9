/*
 * Plays the jigsaw scene through screen input and checks the tray, the targets, the reported
 * effects and the saved level. Pieces are the (Clone) children of InterfaceObjects ordered left to
 * right, and each piece's target is the child of TextureShapes with the same name minus (Clone).
 * Drag turns world positions into whole screen pixels and issues a press, a small move, a move to
 * the goal and a release; Solve chains this over every piece. StartAtLevel writes the level
 * between two runs so the second starts from it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class JigsawTests
{
	static Vector3 Screen (GameObject g) { return Camera.main.WorldToScreenPoint (g.transform.position); }

	/// <summary>
	/// Coordinates are truncated to whole pixels to build the input strings.
	/// </summary>
	static string P (Vector3 s) { return ((int)s.x) + " " + ((int)s.y); }

	/// <summary>The tray's pieces, left to right.</summary>
	static GameObject[] Tray ()
	{
		// Only children named with (Clone) count as pieces; sorting by x gives the row order.
		return Run.Find ("InterfaceObjects").transform.Cast<Transform> ().Select (t => t.gameObject)
			.Where (g => g.name.EndsWith ("(Clone)")).OrderBy (g => g.transform.position.x).ToArray ();
	}

	static GameObject Target (GameObject piece)
	{
		// FindChild returns null when no child has that name, and reading .gameObject then throws.
		return Run.Find ("TextureShapes").transform.FindChild (piece.name.Replace ("(Clone)", "")).gameObject;
	}

	/// <summary>Presses a piece, moves it past the drag threshold, then to a screen point, and lets go.</summary>
	static string[] Drag (Run run, GameObject piece, Vector3 to)
	{
		Vector3 from = Screen (piece);
		// The first move, 8 pixels right and 8 up, passes the drag threshold before the piece is
		// carried to the goal.
		return run.Do ("down " + P (from), "move " + P (from + new Vector3 (8, 8, 0)), "move " + P (to), "up " + P (to));
	}

	static string[] Solve (Run run)
	{
		// Tray is read once before any drag, so pieces removed on placement do not disturb the
		// order being solved.
		return Tray ().SelectMany (piece => Drag (run, piece, Screen (Target (piece)))).ToArray ();
	}

	static Run StartAtLevel (int level, int seed = 1)
	{
		// The first run only sets up preferences; the level written after it survives into the
		// second run because freshPrefs is false.
		new Run ("SHW_JG_Scene", seed);
		PlayerPrefs.SetInt ("JigSawIndex", level);
		return new Run ("SHW_JG_Scene", seed, freshPrefs: false);
	}

	[Fact]
	public void TheSavedLevelLaysItsPiecesInAShuffledRow ()
	{
		StartAtLevel (1, seed: 3);
		GameObject[] tray = Tray ();
		Assert.Equal (6, tray.Length);
		Assert.All (tray, g => Assert.StartsWith ("2x3_", g.renderer.material.mainTexture.name));
		Assert.Single (tray.Select (g => g.transform.position.y).Distinct ());
		// The first characters of the names must not read 123456, so the row is not laid out in
		// order.
		Assert.NotEqual ("123456", string.Concat (tray.Select (g => g.name [0])));
		Assert.All (tray, g => Assert.False (Target (g).activeSelf));
	}

	[Fact]
	public void APieceSnapsOntoItsPlaceAndGoesBackFromElsewhere ()
	{
		Run run = new Run ("SHW_JG_Scene", 2);
		GameObject piece = Tray () [0];
		Vector3 home = piece.transform.position;
		// A drop at screen 640,700 is away from the target: no effect is reported and the piece
		// returns home, checked to two decimals.
		Assert.Empty (Drag (run, piece, new Vector3 (640, 700, 0)));
		Assert.Equal (home.x, piece.transform.position.x, 2);
		Assert.Equal (home.y, piece.transform.position.y, 2);

		GameObject target = Target (piece);
		Assert.Contains ("play CorrectShapePlacement on InterfaceObjects", Drag (run, piece, Screen (target)));
		Assert.True (target.activeSelf);
		// A placed piece is destroyed; Unity's overloaded == makes the destroyed reference equal
		// null.
		Assert.True (piece == null);
		Assert.Equal (3, Tray ().Length);
		Run.NoExceptions ();
	}

	[Fact]
	public void TheLastPieceShowsThePictureAndTheNextLevelWrapsToTheFirst ()
	{
		Run run = StartAtLevel (3);
		// Solving all nine pieces of level 3 completes it and the saved index wraps to 0.
		Assert.Equal (9, Tray ().Length);
		string[] effects = Solve (run);
		Assert.Contains ("play BatParticle on BatParticleSfx", effects);
		Assert.Contains ("play LevelCompletion on InterfaceObjects", effects);
		Assert.NotNull (Run.Find ("BatParticleHalloween(Clone)"));
		Assert.Equal (1f, Run.Find ("Jigsaw_Result").renderer.material.color.a);
		Assert.Equal (0, PlayerPrefs.GetInt ("JigSawIndex"));

		// After 2.5 s the four pieces of level 0 are laid out and the result picture is back at
		// 0.2 alpha.
		run.Do ("wait 2.5");
		Assert.Equal (4, Tray ().Length);
		Assert.Equal ("2x2_puzzlecomplete", Run.Find ("Jigsaw_Result").renderer.material.mainTexture.name);
		Assert.Equal (0.2f, Run.Find ("Jigsaw_Result").renderer.material.color.a, 3);
		Run.NoExceptions ();
	}

	[Fact]
	public void TheMenuDimsLockedLevelsAndOpensATappedOne ()
	{
		Run run = StartAtLevel (1);
		Assert.Contains ("scene loaded: SHW_JG_Scene", run.Do ("tap " + P (Screen (Run.Find ("MenuButton"))), "wait 0.5"));
		Assert.Empty (Tray ());
		// With level 1 saved, icons 1 and 2 stay opaque and icons 3 to 5 are dimmed to 0.3.
		Assert.Equal (new[] { 1f, 1f, 0.3f, 0.3f, 0.3f }, Enumerable.Range (1, 5).Select (i => Run.Find ("Icons_0" + i).renderer.material.color.a));
		Assert.False (Run.Find ("StarCountChildImage(Clone)").activeSelf);

		// A tap on dimmed icon 3 opens nothing; icon 1 then opens the four-piece level.
		run.Do ("tap " + P (Screen (Run.Find ("Icons_03"))));
		Assert.Empty (Tray ());
		run.Do ("tap " + P (Screen (Run.Find ("Icons_01"))));
		Assert.Equal (4, Tray ().Length);
		Assert.False (Run.Find ("Menu").activeSelf);
		Assert.True (Run.Find ("StarCountChildImage(Clone)").activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("JigSawFromMenu"));

		// Replaying an earlier level moves play on without moving the saved level.
		Solve (run);
		run.Do ("wait 2.5");
		Assert.Equal (1, PlayerPrefs.GetInt ("JigSawIndex"));
		Assert.Equal (6, Tray ().Length);
		Run.NoExceptions ();
	}

	[Fact]
	public void ATapOnIckySquashesHimWithASound ()
	{
		Run run = new Run ("SHW_JG_Scene", 1);
		GameObject icky = Run.Find ("Icky");
		// The tap sound's name varies, so only its prefix and target are checked.
		string[] effects = run.Do ("tap " + P (Screen (icky)), "wait 0.25");
		Assert.Contains (effects, e => e.StartsWith ("play Icky_Tap_") && e.EndsWith (" on Icky"));
		Assert.InRange (icky.transform.localScale.x, 0.5f, 0.7f);
		run.Do ("wait 0.5");
		Assert.Equal (1.75f, icky.transform.localScale.x, 2);
	}

	[Fact]
	public void AFlyingObjectCrossesTheSkyAfter15SecondsThenEvery30 ()
	{
		// With seed 2 the first one is the plane.
		Run run = new Run ("SHW_JG_Scene", 2);
		// No plane exists at 14.5 s; by 15.5 s one has appeared on the right, above x 600.
		run.Do ("wait 14.5");
		Assert.Null (Run.Find ("SHW_PlanePrefab(Clone)"));
		run.Do ("wait 1");
		GameObject plane = Run.Find ("SHW_PlanePrefab(Clone)");
		Assert.True (plane.transform.position.x > 600);
		run.Do ("wait 5");
		Assert.InRange (plane.transform.position.x, -100, 100);
		run.Do ("wait 5.5");
		Assert.True (plane == null);
		// The next flyer may be any kind, so names ending in Prefab(Clone) are counted: none at
		// 44.5 s and one at 45.5 s, 30 s after the first.
		run.Do ("wait 18.5");
		Assert.DoesNotContain (EngineHost.SceneObjects (), g => g.name.EndsWith ("Prefab(Clone)"));
		run.Do ("wait 1");
		Assert.Single (EngineHost.SceneObjects (), g => g.name.EndsWith ("Prefab(Clone)"));
		Run.NoExceptions ();
	}

	[Fact]
	public void NightFallsAfter20SecondsAndDayComesBack15SecondsLater ()
	{
		Run run = new Run ("SHW_JG_Scene", 1);
		Material night = Run.Find ("nightSky").renderer.material;
		Assert.Contains ("play Background_Night on Backgrounds", run.Do ("wait 20"));
		run.Do ("wait 5.1");
		Assert.Equal (1f, night.color.a);
		// The day sound comes 15 s after night is full, and the sky is clear 6.1 s later.
		Assert.Contains ("play Background_Day on Backgrounds", run.Do ("wait 15"));
		run.Do ("wait 6.1");
		Assert.Equal (0f, night.color.a);
	}
}
