// Test helper: starts a scene through the Player's runner with fresh preferences, and reads the
// printed effects.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class Run
{
	public readonly PlayerRunner Runner;
	int mark;

	public Run (string scene, int seed = 1, string build = null, bool online = false, bool freshPrefs = true)
	{
		if (freshPrefs) {
			string dir = Path.Combine (Path.GetTempPath (), "player-tests", Guid.NewGuid ().ToString ("N"));
			Environment.SetEnvironmentVariable ("PERSISTENT_DATA_PATH", dir);
		}
		EngineHost.Output = null;
		Runner = PlayerRunner.Start (new PlayerRunner.Options { Scene = scene, Seed = seed, Build = build, Online = online });
	}

	/// <summary>Applies commands, one a line, and returns the effects they printed.</summary>
	public string[] Do (params string[] commands)
	{
		mark = EngineHost.Effects.Count;
		foreach (string c in commands) Runner.Do (c);
		return EngineHost.Effects.Skip (mark).ToArray ();
	}

	public static GameObject Find (string name) { return PlayerRunner.Find (name); }
	public static string[] All { get { return EngineHost.Effects.ToArray (); } }
	public static void NoExceptions () { Assert.DoesNotContain (EngineHost.Effects, e => e.StartsWith ("exception")); }
}
