using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class SenseOfQuantityTests
{
	static GameObject[] Named (string prefix)
	{
		return EngineHost.SceneObjects ().Where (g => g.name.StartsWith (prefix)).ToArray ();
	}

	/// <summary>Starts the scene (seed 1) and lets it run, the buses in.</summary>
	static Run Start (string scene, float seconds)
	{
		Run run = new Run (scene, seed: 1);
		run.Do ("wait " + seconds.ToString (CultureInfo.InvariantCulture));
		return run;
	}

	static int Count (GameObject parent, string prefix)
	{
		return parent.GetComponentsInChildren<Transform> ().Count (t => t.name.StartsWith (prefix));
	}

	static int HomeNumber (GameObject home)
	{
		return int.Parse (home.transform.GetChild (0).GetChild (0).GetComponent<TextMesh> ().text);
	}

	/// <summary>A finger's drag: it starts on the object (the drag begins a few pixels on) and ends at the point.</summary>
	static string[] Drag (GameObject from, Vector3 to)
	{
		Vector3 a = Camera.main.WorldToScreenPoint (from.transform.position), b = Camera.main.WorldToScreenPoint (to);
		return new string[] { "down " + P (a), "move " + P (a + (b - a).normalized * 8), "move " + P (b), "up " + P (b) };
	}

	static string P (Vector3 p)
	{
		return p.x.ToString (CultureInfo.InvariantCulture) + " " + p.y.ToString (CultureInfo.InvariantCulture);
	}

	/// <summary>A home well on screen whose number is (or is not) the bus's seat count.</summary>
	static GameObject Home (GameObject bus, bool same)
	{
		return Named ("home").FirstOrDefault (h => Mathf.Abs (h.transform.position.x) < 450 && (HomeNumber (h) == Count (bus, "SeaBusSeat")) == same);
	}

	[Fact]
	public void BusesDeliveredToTheirHomesAreReplacedInTheirRowUntilANewQuestionLoads ()
	{
		Run run = Start ("SenseOfQuantity", 3);
		GameObject[] buses = Named ("SeaBusDriver");
		Assert.Equal (new float[] { 90, 210 }, buses.Select (b => b.transform.position.y).OrderBy (y => y));
		// Each bus stands at x 440 in its row with a fish on every seat.
		Assert.All (buses, b => Assert.Equal (440, b.transform.position.x));
		Assert.All (buses, b => Assert.Equal (Count (b, "SeaBusSeat"), Count (b, "SOQ_")));
		GameObject bus = buses.First (b => Home (b, true) != null);
		float row = bus.transform.position.y;
		string[] effects = run.Do (Drag (bus, Home (bus, true).transform.position).Append ("wait 1.1").ToArray ());
		Assert.Contains ("play one shot Halloween_sfx_04_right on SOQ_SoundManager", effects);
		Assert.False (bus);
		run.Do ("wait 4");
		Assert.Single (Named ("SeaBusDriver"), b => !buses.Contains (b) && b.transform.position == new Vector3 (440, row, -10));

		// Level 12 has three answers: once the last bus is delivered the next question loads.
		for (int i = 0; i < 60 && Run.All.Count (e => e.Contains ("Halloween_sfx_04_right")) < 3; i++) {
			GameObject waiting = Named ("SeaBusDriver").FirstOrDefault (b => b.transform.position.x == 440 && Home (b, true) != null);
			run.Do (waiting == null ? new string[] { "wait 0.5" } : Drag (waiting, Home (waiting, true).transform.position));
		}
		GameObject[] homes = Named ("home");
		effects = run.Do ("wait 1.6");
		Assert.All (homes, h => Assert.False (h));
		Assert.Contains ("play counting_fish_todo_7_A on SOQ_SoundManager", effects);
		Assert.NotEmpty (Named ("SeaBusDriver"));
		Run.NoExceptions ();
	}

	[Fact]
	public void ABusDroppedOnAWrongHomeCountsAWrongAndGoesBackToItsStand ()
	{
		Run run = Start ("SenseOfQuantity", 3);
		GameObject bus = Named ("SeaBusDriver").First (b => Home (b, false) != null);
		Vector3 stand = bus.transform.position;
		// A drag on a seat takes its bus.
		string[] effects = run.Do (Drag (bus.transform.GetChild (0).gameObject, Home (bus, false).transform.position).Append ("wait 0.5").ToArray ());
		Assert.Contains ("play one shot Monster_sfx_02_wrong on SOQ_SoundManager", effects);
		Assert.True (Vector3.Distance (stand, bus.transform.position) < 0.01f);
		// The driver's test refits the seats: each seat closes.
		Assert.Equal (Count (bus, "SeaBusSeat"), effects.Count (e => e == "animator SeaBusSeat(Clone) trigger close"));
		// Dropped where no home is, it goes back as well, and can be picked again.
		effects = run.Do (Drag (bus, new Vector3 (0, 300, 0)).Append ("wait 0.5").ToArray ());
		Assert.True (Vector3.Distance (stand, bus.transform.position) < 0.01f);
		Assert.DoesNotContain ("play one shot Monster_sfx_02_wrong on SOQ_SoundManager", effects);
		Assert.Contains ("play one shot Halloween_sfx_04_right on SOQ_SoundManager", run.Do (Drag (bus, Home (bus, true).transform.position)));
		Run.NoExceptions ();
	}

	static GameObject[] Bubbles ()
	{
		return Named ("Bubble(Clone)");
	}

	static int Fishes (GameObject parent)
	{
		return Count (parent, "Purple_Cutefish_");
	}

	[Fact]
	public void ABubbleWithTheBussCountRidesInAndTheNextQuestionComes ()
	{
		Run run = Start ("SenseOfQuantityGrouping", 1.5f);
		GameObject bus = Named ("SeaBusDriver") [0];
		GameObject[] bubbles = Bubbles ();
		GameObject right = bubbles.Single (b => Fishes (b) == Count (bus, "SeaBusSeat"));
		string[] effects = run.Do (Drag (right.transform.GetChild (0).gameObject, new Vector3 (0, -300, 0)).Append ("wait 0.1").ToArray ());
		Assert.Contains ("play one shot Halloween_sfx_04_right on SOQ_SoundManager", effects);
		Assert.Contains ("animator SeaBusDriver(Clone) trigger run", effects);
		Assert.False (right);
		Assert.Equal (Count (bus, "SeaBusSeat"), Fishes (bus));
		// The bus leaves to the left, and then a new question brings a new bus and bubbles.
		run.Do ("wait 1.5");
		Assert.False (bus);
		Assert.All (bubbles, b => Assert.False (b));
		Assert.Single (Named ("SeaBusDriver"));
		Assert.NotEmpty (Bubbles ());
		Run.NoExceptions ();
	}

	[Fact]
	public void AWrongCountGoesBackAndMaxQAttemptsRestartTheLevel ()
	{
		Run run = Start ("SenseOfQuantityGrouping", 1.5f);
		GameObject bus = Named ("SeaBusDriver") [0];
		GameObject wrong = Bubbles ().First (b => Fishes (b) != Count (bus, "SeaBusSeat"));
		Vector3 start = wrong.transform.position;
		// Levels 1 and 2 (two and three bubbles) allow 3 attempts, level 3 (four bubbles) 4.
		int maxQ = Bubbles ().Length == 4 ? 4 : 3;
		for (int i = 1; i < maxQ; i++) {
			string[] effects = run.Do (Drag (wrong.transform.GetChild (0).gameObject, new Vector3 (0, -300, 0)).Append ("wait 0.6").ToArray ());
			Assert.Contains ("play one shot Monster_sfx_02_wrong on SOQ_SoundManager", effects);
			Assert.True (Vector3.Distance (start, wrong.transform.position) < 0.01f);
			Assert.True (bus);
		}
		float x = bus.transform.position.x;
		// The bus drives off to the left for a second before the level restarts.
		run.Do (Drag (wrong.transform.GetChild (0).gameObject, new Vector3 (0, -300, 0)).Append ("wait 0.5").ToArray ());
		Assert.True (bus && bus.transform.position.x < x);
		run.Do ("wait 0.7");
		Assert.False (bus);
		Assert.False (wrong);
		Assert.Single (Named ("SeaBusDriver"));
		Run.NoExceptions ();
	}

	[Fact]
	public void OnlyABubbleDropInTheBottomQuarterCounts ()
	{
		Run run = Start ("SenseOfQuantityGrouping", 4);
		GameObject bus = Named ("SeaBusDriver") [0];
		GameObject right = Bubbles ().Single (b => Fishes (b) == Count (bus, "SeaBusSeat"));
		Vector3 start = right.transform.position;
		// A drag that starts on the bus does nothing, nor one that ends above the bottom quarter.
		Assert.Empty (run.Do (Drag (bus, new Vector3 (0, 300, 0)).Append ("wait 0.6").ToArray ()));
		Assert.True (Vector3.Distance (new Vector3 (0, -300, -10), bus.transform.position) < 0.01f);
		string[] effects = run.Do (Drag (right.transform.GetChild (0).gameObject, new Vector3 (0, -150, 0)).Append ("wait 0.6").ToArray ());
		Assert.Equal (new string[] { "play one shot Halloween_sfx_01_tap on SOQ_SoundManager" }, effects);
		Assert.True (Vector3.Distance (start, right.transform.position) < 0.01f);
		Assert.Contains ("play one shot Halloween_sfx_04_right on SOQ_SoundManager", run.Do (Drag (right.transform.GetChild (0).gameObject, new Vector3 (0, -300, 0))));
		Run.NoExceptions ();
	}
}
