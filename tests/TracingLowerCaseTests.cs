/*
 * Drives the TracingLowerCase scene with seed 2 through taps and drags given in world coordinates.
 * The tests check how a question flows: each part of a letter is tapped in turn on the pink marker
 * before any drag counts, a drag off the path is a wrong that resets the part, and
 * MAX_WRONGS_ALLOWED wrongs in a row skip the question. With this seed, questions one and four are
 * a single straight part, questions two and five are a t with a stem and a bar, and questions
 * three and six are two letters whose reward words begin with th. Finished letters show and say a
 * reward word, builds change the marker's heading or add particles, and the seventh question
 * reloads the scene.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class TracingLowerCaseTests
{
	// A world point's screen point.
	static string At (float x, float y)
	{
		// Unlike the points used for TracingLines, these are already world coordinates, with y up.
		Vector3 s = Camera.main.WorldToScreenPoint (new Vector3 (x, y, 0));
		return s.x + " " + s.y;
	}

	static string Drag (float x1, float y1, float x2, float y2) { return "drag " + At (x1, y1) + " " + At (x2, y2); }

	static Texture2D Canvas { get { return (Texture2D)Run.Find ("tracedAlphabet").renderer.material.mainTexture; } }

	static string Word { get { return Run.Find ("alphabetLetterStandsFor").GetComponent<TextMesh> ().text; } }

	// Taps the pink marker on each part's first point, then drags off the path from the first part
	// until the question is skipped.
	static void Skip (Run run, params float[] starts)
	{
		// Each (x, y) pair in starts is one part's first point. The wrongs all start from the
		// first part and run 100 to the right.
		run.Do ("wait 0.5");
		for (int i = 0; i < starts.Length; i += 2)
			run.Do ("tap " + At (starts [i], starts [i + 1]), "wait 0.5");
		for (int i = 0; i < TLCConstants.MAX_WRONGS_ALLOWED; i++)
			run.Do (Drag (starts [0], starts [1], starts [0] + 100, starts [1]));
		// 1.2 s is longer than the 1.1 s within which a skipped question's next question loads.
		run.Do ("wait 1.2");
	}

	[Fact]
	public void TracingTheLetterPaintsItShowsAndSaysTheRewardWordAndTheNextQuestionFollows ()
	{
		Run run = new Run ("TracingLowerCase", seed: 2);
		run.Do ("wait 0.5", "tap " + At (0, 90), "wait 0.5");
		// The tap turns the lights on, one by one, before they go off again.
		Assert.True (Run.Find ("Light1").activeSelf);
		run.Do (Drag (0, 90, 0, -90), "wait 0.8");
		Assert.Equal (Color.black, Canvas.GetPixel (256, 256));
		// The reward word is one of two for the letter, and the reward image's texture has the
		// same name.
		Assert.Contains (Word, new[] { "Lion", "Leaf" });
		Assert.Equal (Word, Run.Find ("rewardImage").renderer.material.mainTexture.name);
		Assert.Contains ("play word_" + Word + " on TLCSoundManager", run.Do ("wait 2.5"));
		Texture2D saved = new Texture2D (2, 2);
		saved.LoadImage (File.ReadAllBytes (Path.Combine (Application.persistentDataPath, "TracingLowerCase_Screenshot.png")));
		Assert.Equal (Color.black, saved.GetPixel (256, 256));
		// The next question loads between 5.8 and 6.1 s after the letter is finished.
		Assert.DoesNotContain ("play one shot Tracing_SFX_ShapeLoad on TLCSoundManager", run.Do ("wait 2.5"));
		Assert.Contains ("play one shot Tracing_SFX_ShapeLoad on TLCSoundManager", run.Do ("wait 0.3"));
		Assert.Equal ("TracingLowerCaseLetter_t1_iPad-hd", Run.Find ("TracingObject(Clone)").renderer.material.mainTexture.name);
		Run.NoExceptions ();
	}

	[Fact]
	public void EachPartIsTappedInTurnBeforeAnyDragAndOnlyWrongsInARowSkip ()
	{
		Run run = new Run ("TracingLowerCase", seed: 2);
		Skip (run, 0, 90);
		// t: the stem from (0, 90) down, then the bar from (-60, 30) across.
		string[] early = run.Do ("wait 0.5", Drag (0, 90, 0, -90), "tap " + At (0, 90), "wait 0.5", Drag (0, 90, 0, -90));
		Assert.DoesNotContain ("play one shot Tracing_SFX_Wrong on TLCSoundManager", early);
		Assert.Equal (Color.clear, Canvas.GetPixel (256, 256));
		Assert.False (Run.Find ("NickNack").activeSelf);
		Assert.Equal (new Vector3 (-60, 30, -200), Run.Find ("PinkObloo").transform.position);
		run.Do ("tap " + At (-60, 30), "wait 0.5");
		// Once every part is tapped, NickNack waits on the stem's first point.
		Assert.Equal (new Vector3 (0, 90, -200), Run.Find ("NickNack").transform.position);
		// MAX_WRONGS_ALLOWED - 1 wrongs, then a finished stem, then as many wrongs on the bar. The
		// finished stem breaks the run of wrongs, so no skip follows and the stem stays painted.
		for (int i = 1; i < TLCConstants.MAX_WRONGS_ALLOWED; i++)
			run.Do (Drag (0, 90, 100, 90));
		run.Do (Drag (0, 90, 0, -90), "wait 0.5");
		for (int i = 1; i < TLCConstants.MAX_WRONGS_ALLOWED; i++)
			run.Do (Drag (-60, 30, -60, 130));
		Assert.DoesNotContain ("play one shot Tracing_SFX_ShapeLoad on TLCSoundManager", run.Do ("wait 1.5"));
		Assert.Equal (Color.black, Canvas.GetPixel (256, 256));
		run.Do (Drag (-60, 30, 60, 30), "wait 0.8");
		Assert.Contains (Word, new[] { "Tiger", "Train" });
		Run.NoExceptions ();
	}

	[Fact]
	public void AFinishedLetterLeadsToTheNextLetterAndTheTwoMakeTheRewardWord ()
	{
		Run run = new Run ("TracingLowerCase", seed: 2);
		Skip (run, 0, 90);
		Skip (run, 0, 90, -60, 30);
		// Taps the first letter's stem at (-200, 90) and its bar at (-260, 30), then traces both.
		run.Do ("wait 0.5", "tap " + At (-200, 90), "wait 0.5", "tap " + At (-260, 30), "wait 0.5");
		run.Do (Drag (-200, 90, -200, -90), "wait 0.5", Drag (-260, 30, -140, 30), "wait 0.5");
		Assert.Equal (new Vector3 (150, 90, -200), Run.Find ("PinkObloo").transform.position);
		// The tap on the second letter's first part whitens that part, not the first letter's.
		run.Do ("tap " + At (150, 90), "wait 0.5");
		// Index 0 is the container itself, because GetComponentsInChildren includes the calling
		// object. The test expects index 3 to be the tapped part and index 4 an untapped one.
		Transform[] parts = Run.Find ("TracingObjectsContainer(Clone)").GetComponentsInChildren<Transform> ();
		Assert.Equal (Color.white, parts [3].renderer.material.color);
		Assert.NotEqual (Color.white, parts [4].renderer.material.color);
		run.Do ("tap " + At (150, -30), "wait 0.5", Drag (150, 90, 150, -90), "wait 0.5");
		// The hump: up and over to (210, -30), then down to (210, -90).
		string[] hump = new[] { "down " + At (150, -30) }.Concat (Enumerable.Range (1, 12).Select (i => "move " + At (150 + 5 * i, -30 + 5 * Mathf.Min (i, 12 - i))))
			.Concat (Enumerable.Range (1, 12).Select (i => "move " + At (210, -30 - 5 * i))).Concat (new[] { "up " + At (210, -90) }).ToArray ();
		// The moves rise in steps of 5 to (180, 0) at i = 6, fall back to (210, -30) at i = 12,
		// then drop twelve more steps to (210, -90).
		run.Do (hump);
		run.Do ("wait 0.8");
		Assert.Contains (Word, new[] { "Thorn", "Three", "Thumb" });
		Assert.Contains ("play sound_th on TLCSoundManager", run.Do ("wait 2.1"));
		Assert.Equal (Color.black, Canvas.GetPixel (256 - 100, 256));
		Run.NoExceptions ();
	}

	[Fact]
	public void AWrongDragResetsThePartAndTheLastWrongInARowSkipsTheQuestion ()
	{
		Run run = new Run ("TracingLowerCase", seed: 2);
		// The stem is traced only as far as (0, 10), which paints pixel (256, 280). The next drag
		// resumes from there.
		run.Do ("wait 0.5", "tap " + At (0, 90), "wait 0.5", Drag (0, 90, 0, 10));
		Assert.Equal (Color.black, Canvas.GetPixel (256, 280));
		string[] wrong = run.Do (Drag (0, 10, 100, 10));
		Assert.Contains ("play one shot Tracing_SFX_Wrong on TLCSoundManager", wrong);
		Assert.Equal (Color.clear, Canvas.GetPixel (256, 280));
		Assert.Equal (new Vector3 (0, 90, -200), Run.Find ("NickNack").transform.position);
		// One wrong is already counted, so this loop reaches MAX_WRONGS_ALLOWED - 1. The drag
		// after it is the last wrong in a row, which hides NickNack and skips the question.
		for (int i = 2; i < TLCConstants.MAX_WRONGS_ALLOWED; i++)
			run.Do (Drag (0, 90, 100, 90));
		run.Do (Drag (0, 90, 100, 90));
		Assert.False (Run.Find ("NickNack").activeSelf);
		string[] next = run.Do ("wait 1.1");
		Assert.Contains ("play one shot Tracing_SFX_ShapeLoad on TLCSoundManager", next);
		// A skipped question gives no reward word and no reward image.
		Assert.DoesNotContain (next, e => e.StartsWith ("play word_"));
		Assert.False (Run.Find ("rewardImage").activeSelf);
		Run.NoExceptions ();
	}

	[Fact]
	public void TheSeventhQuestionReloadsTheScene ()
	{
		Run run = new Run ("TracingLowerCase", seed: 2);
		// Each round skips three questions. Until the sixth skip there has been only the first
		// scene load. Skipping the sixth brings the seventh question, which is the second load.
		for (int i = 0; i < 2; i++) {
			Skip (run, 0, 90);
			Skip (run, 0, 90, -60, 30);
			Assert.Equal (1, Run.All.Count (e => e == "scene loaded: TracingLowerCase"));
			Skip (run, -200, 90, -260, 30);
		}
		Assert.Equal (2, Run.All.Count (e => e == "scene loaded: TracingLowerCase"));
		Run.NoExceptions ();
	}

	[Fact]
	public void TheAirplaneHeadsAlongThePathAndThePartyBringsThePictureWithItsParticles ()
	{
		try {
			Run plane = new Run ("TracingLowerCase", seed: 2, build: "k_Tracing_Lowercase_Airplane");
			plane.Do ("wait 0.5");
			// In the airplane build the marker is turned 270 degrees to head down the first part,
			// which runs from (0, 90) to (0, -90).
			Assert.Equal (270, Run.Find ("PinkObloo").transform.localEulerAngles.z, 1);
			plane.Do ("tap " + At (0, 90), "wait 0.5");
			Assert.Equal (270, Run.Find ("NickNack").transform.localEulerAngles.z, 1);
			Assert.Contains ("play one shot Tracing_VO_Abracadabra on TLCSoundManager", plane.Do (Drag (0, 90, 0, -90)));

			Run party = new Run ("TracingLowerCase", seed: 2, build: "k_Tracing_Lowercase_Party");
			// The particles play within 0.5 s of finishing, and the reward image appears only 0.5
			// to 0.8 s after finishing.
			Assert.Contains ("particles MagicParticles play", party.Do ("wait 0.5", "tap " + At (0, 90), "wait 0.5", Drag (0, 90, 0, -90), "wait 0.5"));
			Assert.False (Run.Find ("rewardImage").activeSelf);
			party.Do ("wait 0.3");
			Assert.True (Run.Find ("rewardImage").activeSelf);
			Assert.Equal (new Vector3 (0, -80, -150), Run.Find ("MagicParticles").transform.position);
			Run.NoExceptions ();
		} finally {
			// Resets the build index so later tests do not keep the party build.
			AGGameSeparate.GameBuildIndex = AGGameBuildIndex.k_Professions_IV_Halloween;
		}
	}

	[Fact]
	public void OlleyAnswersATapTheIdleVoiceAsksForTheLineAndADragAwayFromTheMarkerDoesNothing ()
	{
		Run run = new Run ("TracingLowerCase", seed: 2);
		string[] tap = run.Do ("wait 0.5", "tap " + At (-450, -250));
		Assert.True (tap.Contains ("animation Olly play OlleyHat") && tap.Contains ("play one shot Tracing_SFX_HatSpin on TLCSoundManager")
			|| tap.Contains ("animation Olly play OlleyBow") && tap.Contains ("play one shot Tracing_SFX_BowAdjust on TLCSoundManager"));
		// Two seconds after the last part is tapped the voice asks for the part's kind of line.
		Assert.Contains ("play Tracing_VO_Idle_Straight on TLCSoundManager", run.Do ("tap " + At (0, 90), "wait 2.4"));
		// From the star back up the line.
		string[] away = run.Do (Drag (0, -90, 0, 90), "wait 0.5");
		Assert.DoesNotContain ("play one shot Tracing_SFX_Wrong on TLCSoundManager", away);
		Assert.Equal (Color.clear, Canvas.GetPixel (256, 256));
		Assert.Equal (new Vector3 (0, 90, -200), Run.Find ("NickNack").transform.position);
		Run.NoExceptions ();
	}
}
