/*
 * Drives the TracingLines scene through scripted waits, drags and taps given in the game's
 * 1024x768 points, then checks the sounds, animations, painted canvas, saved screenshot and stored
 * result counts that follow. Every test starts a fresh run with seed 3, so the first shape is the
 * straight line from (312, 384) to the star at (712, 384) and the curved shape comes second.
 * Run.Do returns the event strings its commands produced, which the asserts search, and each test
 * ends with Run.NoExceptions.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class TracingLinesTests
{
	// A screen point of the game's data (1024x768 points, origin top left).
	static string At (float x, float y)
	{
		// Moves the origin to the centre and flips y: (312, 384) becomes world (-200, 0), which is
		// why nickNack's reset position is checked at x -200.
		Vector3 s = Camera.main.WorldToScreenPoint (new Vector3 (x - 512, 384 - y, 0));
		return s.x + " " + s.y;
	}

	static Texture2D Canvas { get { return (Texture2D)Run.Find ("tracedObj").renderer.material.mainTexture; } }

	/// <summary>
	/// A new data manager is built on every access, so nothing is cached between asserts.
	/// </summary>
	static Hashtable Results { get { return (Hashtable)new CoreDataManager (CWTLConstants.CAT_ID).getResultDict () ["Results"]; } }

	[Fact]
	public void TracingTheLineToTheStarPaintsItCountsItAndLoadsTheNextShape ()
	{
		Run run = new Run ("TracingLines", seed: 3);
		// Before the second burst at 0.8 s only the first burst's one to three bubbles are out.
		run.Do ("wait 0.5");
		Assert.InRange (Run.Find ("bubblesLayer").transform.childCount, 1, 3);
		// One drag from the first point to the star completes the shape, so attempted and solved
		// both become 1.
		string[] done = run.Do ("drag " + At (312, 384) + " " + At (712, 384));
		Assert.Contains ("play one shot CWTL_TracingComplete on CWTLSoundManager", done);
		Assert.Equal (1, AGGameState.GetAsInt (Results ["attempted"]));
		Assert.Equal (1, AGGameState.GetAsInt (Results ["solved"]));
		// LoadImage replaces the 2x2 size with the PNG's own size.
		Texture2D saved = new Texture2D (2, 2);
		saved.LoadImage (File.ReadAllBytes (Path.Combine (Application.persistentDataPath, "TracingLines_Screenshot.png")));
		Assert.Equal (Color.black, saved.GetPixel (256, 256));
		Assert.Equal (Color.clear, saved.GetPixel (256, 280));
		// The curved shape's idle voice must stay silent for 1.8 s after finishing and play by 2.1
		// s, which pins when the next shape's prompt starts.
		Assert.DoesNotContain ("play CWTL_Idle_Curved on CWTLSoundManager", run.Do ("wait 1.8"));
		Assert.Contains ("play CWTL_Idle_Curved on CWTLSoundManager", run.Do ("wait 0.3"));
		Run.NoExceptions ();
	}

	[Fact]
	public void AStrokeIntoTheEndingRectangleFinishesTheShape ()
	{
		Run run = new Run ("TracingLines", seed: 3);
		// Past the last points, above the line (the rectangle reaches further up than down).
		string[] done = run.Do ("wait 0.5", "down " + At (312, 384), "move " + At (352, 384), "move " + At (512, 384), "move " + At (760, 330));
		Assert.Contains ("play one shot CWTL_TracingComplete on CWTLSoundManager", done);
		Run.NoExceptions ();
	}

	[Fact]
	public void TheHalloweenBuildTracesTheCurveInMagenta ()
	{
		Run run = new Run ("TracingLines", seed: 3, build: "k_Tracing_Lines_VIII_Halloween");
		Assert.Contains ("play Monster_bgmusic_01 on CWTLSoundManager", Run.All);
		// The curved shape comes second.
		run.Do ("wait 0.5", "drag " + At (312, 384) + " " + At (712, 384), "wait 2.1", "down " + At (312, 434));
		// Seventeen moves at 10-degree steps follow the upper half circle of radius 200 around
		// (512, 434): i = 1 gives about (315, 399), i = 9 gives (512, 234) and i = 17 gives about
		// (709, 399).
		string[] moves = Enumerable.Range (1, 17).Select (i => "move " + At (512 - 200 * Mathf.Cos (i * 10 * Mathf.Deg2Rad), 434 - 200 * Mathf.Sin (i * 10 * Mathf.Deg2Rad))).ToArray ();
		Assert.Contains ("play one shot CWTL_TracingComplete on CWTLSoundManager", run.Do (moves));
		Assert.Equal (Color.magenta, Canvas.GetPixel (256, 331));
		Run.NoExceptions ();
	}

	[Fact]
	public void ALeftPathIsAWrongThatResetsTheCanvasAndTheFifthWrongFailsTheShape ()
	{
		Run run = new Run ("TracingLines", seed: 3);
		// Stopping halfway, at (512, 384), keeps the painted half and leaves the marker there.
		run.Do ("wait 0.5", "drag " + At (312, 384) + " " + At (512, 384));
		Assert.Equal (Color.black, Canvas.GetPixel (206, 256));
		// The trace resumes from the marker, then leaves the path upwards.
		string[] wrong = run.Do ("drag " + At (512, 384) + " " + At (512, 84));
		Assert.Contains ("animation olleyModel play OlleyNo", wrong);
		Assert.Contains ("play CWTL_Wrong on CWTLSoundManager", wrong);
		// Half a second after a wrong the canvas is cleared and nickNack is back on the first
		// point.
		run.Do ("wait 0.5");
		Assert.Equal (Color.clear, Canvas.GetPixel (206, 256));
		Assert.Equal (-200, Run.Find ("nickNack").transform.position.x, 1);
		// Wrongs two to four; attempted stays 0 until the shape fails.
		for (int i = 2; i <= 4; i++)
			run.Do ("drag " + At (312, 384) + " " + At (312, 84), "wait 0.5");
		Assert.Equal (0, AGGameState.GetAsInt (Results ["attempted"]));
		// The fifth wrong fails the shape: attempted jumps to 5 and solved stays 0, and the curved
		// shape's idle voice follows.
		string[] fifth = run.Do ("drag " + At (312, 384) + " " + At (312, 84), "wait 0.5");
		Assert.Contains ("play CWTL_Idle_Curved on CWTLSoundManager", fifth);
		Assert.Equal (5, AGGameState.GetAsInt (Results ["attempted"]));
		Assert.Equal (0, AGGameState.GetAsInt (Results ["solved"]));
		Run.NoExceptions ();
	}

	[Fact]
	public void ADragAwayFromTheMarkerDoesNothingAndATapOnOlleyPlaysTheHatOrTheBow ()
	{
		Run run = new Run ("TracingLines", seed: 3);
		// From the star, which is far from the first tracing point, back along the line.
		string[] away = run.Do ("wait 0.5", "drag " + At (712, 384) + " " + At (312, 384), "wait 0.5");
		Assert.DoesNotContain ("animation olleyModel play OlleyNo", away);
		Assert.Equal (Color.clear, Canvas.GetPixel (206, 256));
		Assert.Equal (-200, Run.Find ("nickNack").transform.position.x, 1);
		string[] tap = run.Do ("tap " + At (62, 634));
		// Either reaction passes: the hat with its spin sound or the bow with its adjust sound.
		Assert.True (tap.Contains ("animation olleyModel play OlleyHat") && tap.Contains ("play one shot CWTL_HatSpin on CWTLSoundManager")
			|| tap.Contains ("animation olleyModel play OlleyBow") && tap.Contains ("play one shot CWTL_BowAdjust on CWTLSoundManager"));
		Assert.NotEqual (CWOlleyStates.CWOlleyIdle, Run.Find ("olleyModel").GetComponent<CWOlley> ().animationState);
		Run.NoExceptions ();
	}

	// A child profile whose teacher asks for one shape at a time.
	public class OneShapeChild : DispatchProxy
	{
		/// <summary>
		/// TeacherTabFrequencyForSkillID answers 1; any other method returns its value type's
		/// default, or null for reference types and void.
		/// </summary>
		protected override object Invoke (MethodInfo method, object[] args)
		{
			if (method.Name == "TeacherTabFrequencyForSkillID") return 1;
			return method.ReturnType.IsValueType && method.ReturnType != typeof (void) ? Activator.CreateInstance (method.ReturnType) : null;
		}
	}

	[Fact]
	public void AfterTheTeachersNumberOfShapesTheGameLoopMovesOn ()
	{
		// Puts the proxy in the private static currentChild; the finally block sets it back to
		// null so later tests run without this child.
		FieldInfo child = typeof (AGGameState).GetField ("currentChild", BindingFlags.NonPublic | BindingFlags.Static);
		child.SetValue (null, DispatchProxy.Create<CHILD, OneShapeChild> ());
		try {
			Run run = new Run ("TracingLines", seed: 3);
			string[] next = run.Do ("wait 0.5", "drag " + At (312, 384) + " " + At (712, 384), "wait 2.1");
			Assert.Contains ("scene loaded: TracingLowerCase", next);
			Assert.DoesNotContain ("play CWTL_Idle_Curved on CWTLSoundManager", next);
		} finally {
			child.SetValue (null, null);
		}
	}
}
