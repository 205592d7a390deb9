using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SlingKingTests
{
	// Each test is a fresh start of the app: the data manager's shared instance goes with it.
	static Run Start (string build = null)
	{
		typeof (JWSK_DataManager).GetField ("sharedInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		Run run = new Run ("SlingKing", 1, build);
		run.Do ("wait 2.5");
		return run;
	}

	static JWSK_MainLayer Layer { get { return Run.Find ("JWSK_MainLayer").GetComponent<JWSK_MainLayer> (); } }
	static List<JWSK_Monster> Monsters { get { return Object.FindObjectsOfType<JWSK_Monster> ().ToList (); } }
	static List<JW_AmmoController> Ammo { get { return Object.FindObjectsOfType<JW_AmmoController> ().ToList (); } }
	static JW_AmmoController Loaded (string value) { return Ammo.First (a => a.ammoValue == value && a.GetComponent<Collider2D> ().enabled); }
	static JWSK_Monster Monster (string value) { return Monsters.Where (m => m.monsterValue == value).OrderBy (m => m.transform.position.x).First (); }

	static string Screen (Vector3 world)
	{
		Vector3 s = Camera.main.WorldToScreenPoint (world);
		return s.x.ToString (CultureInfo.InvariantCulture) + " " + s.y.ToString (CultureInfo.InvariantCulture);
	}

	/// <summary>Drags the loaded ammo of a value 2 units back from the monster and lets go, then waits.</summary>
	static void Shoot (Run run, string ammo, JWSK_Monster target, string wait = "wait 1.2")
	{
		Vector3 from = Loaded (ammo).transform.position;
		Vector3 pull = from - (target.transform.position - from).normalized * 2f;
		run.Do ("drag " + Screen (from) + " " + Screen (pull), wait);
	}

	static void ClearWave (Run run, string ammo, string monster)
	{
		for (int i = 0; i < 3 && Monsters.Any (m => m.monsterValue == monster); i++) Shoot (run, ammo, Monster (monster));
	}

	[Fact]
	public void AMatchingHitRemovesTheMonsterAndAWrongOneDoesNotNewAmmoComesASecondLater ()
	{
		Run run = Start ();
		// Wave 1: two red and a blue monster standing in two rows; a red and a blue sling.
		Assert.Equal (new[] { 0f, 1.5f, 4.5f }, Monsters.Select (m => m.transform.position.x).OrderBy (x => x));
		Assert.Equal (new[] { 0f, 5f }, Monsters.Select (m => m.transform.position.y).Distinct ().OrderBy (y => y));
		Assert.Equal (new[] { "Blue", "Red" }, Ammo.Select (a => a.ammoValue).OrderBy (v => v));

		JWSK_Monster red = Monster ("Red");
		Shoot (run, "Blue", red);
		Assert.True (red);
		Assert.Equal (-5, Layer.LevelScore);
		Assert.Null (Run.Find ("JWSK_Particle(Clone)"));
		Assert.Equal (1, Ammo.Count (a => a.ammoValue == "Blue"));

		Shoot (run, "Red", red, "wait 0.9");
		Assert.False (red);
		Assert.Equal (5, Layer.LevelScore);
		Assert.Equal (2, Layer.MonstersRefArrayList.Count);
		Assert.NotNull (Run.Find ("JWSK_Particle(Clone)"));
		Assert.Equal (0.33f, Run.Find ("JWSK_ProgressFill").transform.localScale.x, 2);
		// The red sling is empty until a second after the shot.
		Assert.DoesNotContain (Ammo, a => a.ammoValue == "Red");
		run.Do ("wait 0.2");
		Assert.Equal (new Vector3 (-12, 4, -2), Loaded ("Red").transform.position);
		Run.NoExceptions ();
	}

	/// <summary>Plays level 1 (Y mode) to its result screen, with some wrong hits first.</summary>
	static void PlayLevelOne (Run run, int wrongHits)
	{
		for (int i = 0; i < wrongHits; i++) Shoot (run, "Blue", Monster ("Red"));
		// The nearer red first, then the blue behind it; the last red is hit within a second.
		Shoot (run, "Red", Monster ("Red"));
		ClearWave (run, "Blue", "Blue");
		ClearWave (run, "Red", "Red");
		// Wave 2: a green monster and one sling (no refill left over from wave 1's red sling).
		run.Do ("wait 2.5");
		Assert.Equal ("Green", Monsters.Single ().monsterValue);
		Assert.Equal (new[] { "Green" }, Ammo.Select (a => a.ammoValue));
		ClearWave (run, "Green", "Green");
		run.Do ("wait 1");
	}

	static int Stars { get { return Run.Find ("JWSK_ResultScreen(Clone)").GetComponent<JWSK_ResultScreen> ().stars.Count (s => s.activeSelf); } }

	static void Press (Run run, string button) { run.Do ("tap " + Screen (Run.Find (button).transform.position), "wait 2.5"); }

	[Fact]
	public void TheLastMonsterBringsTheNextWaveTheLastWaveTheResultAndNextTheNextLevel ()
	{
		Run run = Start ();
		PlayLevelOne (run, 0);
		Assert.Equal (40, Layer.LevelScore);
		Assert.Equal (5, Stars);

		Press (run, "JWSK_NextButton");
		Assert.Null (Run.Find ("JWSK_ResultScreen(Clone)"));
		Assert.Equal (1, PlayerPrefs.GetInt ("JWSK_CurrentLevel"));
		// Level 2 in "N" mode: one sling, five ammo in a queue of which only the first can be shot.
		Assert.Equal (3, Monsters.Count);
		Assert.NotNull (Run.Find ("MetalMonsterPrefab(Clone)"));
		Assert.Single (Object.FindObjectsOfType<JWSK_Sling> ());
		string[] Queue () { return JWSK_AmmoPositions.AmmoPositionsN.Select (p => Ammo.Single (a => a.transform.position == p).ammoValue).ToArray (); }
		Assert.Equal (new[] { "Red", "Blue", "Green", "Red", "Blue" }, Queue ());
		Assert.Single (Ammo, a => a.GetComponent<Collider2D> ().enabled);
		Shoot (run, "Red", Monster ("Red"));
		Assert.Equal (new[] { "Blue", "Green", "Red", "Blue", "Red" }, Queue ());
		Assert.Equal ("Blue", Loaded ("Blue").ammoValue);
		Run.NoExceptions ();
	}

	[Fact]
	public void StarsFollowTheThresholdsAndFewerThanThreeOrRetryPlayTheLevelAgain ()
	{
		Run run = Start ();
		// Three wrong hits: 40 - 15 = 25, under the three-star threshold of 30.
		PlayLevelOne (run, 3);
		Assert.Equal (2, Stars);
		Press (run, "JWSK_NextButton");
		Assert.Equal (0, PlayerPrefs.GetInt ("JWSK_CurrentLevel"));
		Assert.Equal ("W1", Layer.waveIDName);

		// Two wrong hits: 30, three stars; retry plays level 1 again and passing it then moves one level on.
		PlayLevelOne (run, 2);
		Assert.Equal (3, Stars);
		Press (run, "JWSK_RetryButton");
		Assert.Equal ("W1", Layer.waveIDName);
		Assert.Equal (0, Layer.LevelScore);
		PlayLevelOne (run, 0);
		Press (run, "JWSK_NextButton");
		Assert.Equal ("W3", Layer.waveIDName);
		Assert.Equal (1, PlayerPrefs.GetInt ("JWSK_CurrentLevel"));
		Run.NoExceptions ();
	}

	[Fact]
	public void TheAirplaneBuildFliesPlanesForTheColourMonsters ()
	{
		Start ("k_Sling_King_Colors_I_Airplane");
		Assert.All (Monsters, m => Assert.StartsWith ("JWSK_Plane", m.name));
		Assert.Equal (new[] { 0f, 1.5f, 4.5f }, Monsters.Select (m => m.transform.position.x).OrderBy (x => x));
	}
}
