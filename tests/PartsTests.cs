using System.Linq;
using UnityEngine;
using Xunit;

public class PartsTests
{
	[Fact]
	public void IckyPacesRunsToATapAndPacesAgainOnceTheObjectIsCollected ()
	{
		Run run = new Run ("IckyHalloween");
		Transform icky = Run.Find ("Icky").transform;
		run.Do ("wait 2");
		// From 0 heading right it reaches 8 in 1.6 s and turns back; the label flipped at the start and at the turn.
		Assert.True (icky.position.x < 8f && icky.position.x > 6f);
		Assert.Equal (1f, Run.Find ("Label").transform.localScale.x);
		// A tap at x 4.5 (screen 1000) runs it to 4.5 + 2.28, where it waits.
		run.Do ("tap 1000 200", "wait 2");
		Assert.Equal (6.78f, icky.position.x, 2);
		run.Do ("wait 2");
		Assert.Equal (6.78f, icky.position.x, 2);
		run.Do ("send Icky objectCollected", "wait 0.5");
		Assert.True (icky.position.x < 6.7f);
		run.Do ("send Icky setlLetter B");
		Assert.Equal ("B", Run.Find ("Label").GetComponent<TextMesh> ().text);
		Run.NoExceptions ();
	}

	[Fact]
	public void VoiceOversPlayInOrderAndADelayedSoundRefusesAnotherWhilePending ()
	{
		Run run = new Run ("Stones");
		string[] queued = run.Do ("send Caller QueueVoiceOvers", "wait 2.5");
		Assert.Equal (new[] { "play VO_1 on Main Camera", "play VO_2 on Main Camera", "play VO_3 on Main Camera" }, queued);
		string[] delayed = run.Do ("send Caller PlayWithDelay", "send Caller PlayWithDelay", "wait 0.5", "send Caller PlayWithDelay", "wait 0.1");
		Assert.Equal (2, delayed.Count (e => e == "play Tap on Main Camera"));
	}

	[Fact]
	public void TheRopeJoinsTheObjectToItsTargetAndIsTakenDown ()
	{
		Run run = new Run ("Rope");
		run.Do ("send Rope BuildRopeOfColor 1");
		LineRenderer line = Run.Find ("Rope").GetComponent<LineRenderer> ();
		// Ten units at resolution 0.5 make five vertices, 2.5 apart, the last on the target.
		Assert.Equal (5, line.positions.Length);
		Assert.Equal (new Vector3 (-2.5f, 2, 0), line.positions [1]);
		Assert.Equal (new Vector3 (5, 2, 0), line.positions [4]);
		Assert.Equal ("WhatElseStartWith_RopeGreen", line.sharedMaterial.name);
		Assert.True (line.enabled);
		run.Do ("send Rope DestroyRope");
		Assert.Null (GameObject.Find ("Joint_1"));
		Assert.False (line.enabled);
		// A target one unit away still gets a rope of its two ends.
		Run.Find ("Target").transform.position = new Vector3 (-4, 2, 0);
		run.Do ("send Rope BuildRopeOfColor 0");
		Assert.Equal (new[] { new Vector3 (-5, 2, 0), new Vector3 (-4, 2, 0) }, line.positions);
		Run.NoExceptions ();
	}

	[Fact]
	public void FillsStopAtOtherColoursOrAtTheBorder ()
	{
		Run run = new Run ("TextureFill");
		string[] area = run.Do ("send Canvas FillArea 32,32");
		string inside = area [0].Split (' ') [2];
		Assert.True (int.Parse (inside) > 550 && int.Parse (inside) < 650);
		// The border fill from outside the ring fills the outside up to the ring only.
		string[] border = run.Do ("send Canvas FillBorder 0,0");
		Assert.True (int.Parse (border [0].Split (' ') [2]) < 4096 - 150);
	}

	[Fact]
	public void AFishKeepsItsFirstFrameUntilItShakesBetweenItsTwoFrames ()
	{
		Run run = new Run ("Fishes", seed: 2);
		Material fish = Run.Find ("fish").renderer.sharedMaterial;
		run.Do ("wait 0.3");
		Vector2 first = fish.mainTextureOffset;
		run.Do ("send Fish playShake", "wait 0.1");
		Vector2 second = fish.mainTextureOffset;
		Assert.NotEqual (first, second);
		run.Do ("wait 0.1");
		Assert.Equal (first, fish.mainTextureOffset);
		run.Do ("send Fish stopShake", "wait 0.3");
		Assert.Equal (first, fish.mainTextureOffset);
		Run.NoExceptions ();
	}

	[Fact]
	public void AStoneStartsDullAndShowsACrackAtSevenTenths ()
	{
		Run run = new Run ("Stones", seed: 2);
		Assert.StartsWith ("Stone0", Run.Find ("Stone").renderer.sharedMaterial.mainTexture.name);
		Assert.False (Run.Find ("Stone_Crack").activeSelf);
		run.Do ("send Stone setCrackOnStones");
		Material crack = Run.Find ("Stone_Crack").renderer.sharedMaterial;
		Assert.StartsWith ("Stone-crack", crack.mainTexture.name);
		Assert.Equal (0.7f, crack.color.a, 3);
		run.Do ("send Stone setTextureWithLowOpacity 0.4");
		Assert.Equal (0.4f, Run.Find ("Stone").renderer.sharedMaterial.color.a, 3);
	}

	[Fact]
	public void MatchingDataReadsALevelOrFallsBackToLevelOneAndMovesByTheThresholds ()
	{
		// Seed 14 picks level 4, which the data holds: its slots are 6 or 8.
		Run run = new Run ("MatchingQuantities", seed: 14);
		Assert.Contains ("level 4, type MQMatchingNumberToNumber, preview 1", Run.All);
		string[] slots = run.Do ("send MatchingGame NextQuestion", "send MatchingGame NextQuestion", "send MatchingGame NextQuestion");
		Assert.All (slots, s => Assert.Contains (s, new[] { "slots 6", "slots 8" }));
		// Four attempts reach level 4's minQuestions at 0.75, between its thresholds: level 4 moves up
		// one and category 170's results are saved.
		Assert.Equal (new[] { "result True" }, run.Do ("send MatchingGame Result 4,3"));
		string saved = PlayerPrefs.GetString ("CoreData_170");
		Assert.Contains ("\"currentLevel\":5", saved);
		Assert.Contains ("\"attempted\":4", saved);
		// Above the hard threshold the level goes to succeedHardGoto, between the two up one, below the easy one to failEasyGoto.
		Assert.Contains ("level 6", run.Do ("send MatchingGame LevelComplete 0.9"));
		Assert.Contains ("level 7", run.Do ("send MatchingGame LevelComplete 0.5"));
		Assert.Contains ("level 1", run.Do ("send MatchingGame LevelComplete 0.2"));
		Run.NoExceptions ();

		// Seed 1 picks level 6, which the data lacks: level 1's single slot count is used.
		Run fallback = new Run ("MatchingQuantities", seed: 1);
		Assert.Equal (new[] { "slots 4" }, fallback.Do ("send MatchingGame NextQuestion"));
	}

	[Fact]
	public void TheLevelLabelShowsTheLevelSetThroughIt ()
	{
		Run run = new Run ("CurrentLevel");
		Assert.Equal (new[] { "current level 7" }, run.Do ("send LevelLabel SetLevel 7"));
		Assert.Equal ("7", Run.Find ("LevelLabel").GetComponent<TextMesh> ().text);
	}
}
