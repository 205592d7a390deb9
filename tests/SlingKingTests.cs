using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SlingKingTests
{
	// Each test is a fresh start of the app: the data manager's shared instance goes with it.
	static Run Start (string build = null, bool freshPrefs = true)
	{
		typeof (JWSK_DataManager).GetField ("sharedInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		Run run = new Run ("SlingKing", 1, build, freshPrefs: freshPrefs);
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

	/// <summary>Drags the loaded ammo of a value 2 units back from the monster and lets go, then waits for the flight.</summary>
	static string[] Shoot (Run run, string ammo, JWSK_Monster target)
	{
		Vector3 from = Loaded (ammo).transform.position;
		Vector3 pull = from - (target.transform.position - from).normalized * 2f;
		return run.Do ("drag " + Screen (from) + " " + Screen (pull), "wait 1.2");
	}

	static void ClearWave (Run run, string ammo, string monster)
	{
		while (Monsters.Any (m => m.monsterValue == monster)) Shoot (run, ammo, Monster (monster));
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

		Vector3 from = Loaded ("Red").transform.position;
		Vector3 pull = from - (red.transform.position - from).normalized * 2f;
		run.Do ("drag " + Screen (from) + " " + Screen (pull), "wait 0.9");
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
}
