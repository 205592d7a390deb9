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
}
