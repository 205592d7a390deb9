/*
 * Drives the DrawingShapes scene with scripted screen input and checks the shape's texture, scene
 * objects, reported effects and saved preferences. Each test starts its own Run and waits about
 * 1.5 s for the shape to settle before giving input. Canvas reads the main texture of the first
 * material on Halloween. Near compares colours within a tolerance, and Painted counts opaque
 * pixels around a point, so brush widths can be compared without exact values.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Screen points: the shape covers the middle (screen 640,400 is its texture's pixel 256,256, two
// screen pixels a texture pixel); Red is at 1185,425; the brushes at 60,600 / 510 / 420, the bucket
// at 60,330; the camera at 1070,30 and the menu and back buttons at 210,30.
public class DrawingShapesTests
{
	/// <summary>
	/// The colour the default paint is expected to leave; it is always compared through Near, never
	/// exactly.
	/// </summary>
	static readonly Color Dark = new Color (0.078431375f, 0.078431375f, 0.078431375f, 1f);

	static Texture2D Canvas ()
	{
		// The cast throws if the first material's main texture is not a Texture2D.
		return (Texture2D)Run.Find ("Halloween").renderer.materials [0].mainTexture;
	}

	static bool Near (Color a, Color b)
	{
		// Alpha is compared like the other channels, so a clear pixel never matches an opaque
		// colour.
		return Mathf.Abs (a.r - b.r) < 0.02f && Mathf.Abs (a.g - b.g) < 0.02f && Mathf.Abs (a.b - b.b) < 0.02f && Mathf.Abs (a.a - b.a) < 0.02f;
	}

	static int Painted (int x, int y)
	{
		Texture2D canvas = Canvas ();
		int count = 0;
		// The block spans x-10 to x+10 and y-10 to y+10, 441 pixels, and a pixel counts when its
		// alpha is above 0.5, so the result lies between 0 and 441.
		for (int j = y - 10; j <= y + 10; j++)
			for (int i = x - 10; i <= x + 10; i++)
				if (canvas.GetPixel (i, j).a > 0.5f) count++;
		return count;
	}

	[Fact]
	public void TheShapeDropsInAndATapPaintsOnceItHasLanded ()
	{
		Run run = new Run ("DrawingShapes");
		// At 0.4 s the shape is still above its resting place, so this tap must leave the centre
		// pixel clear.
		run.Do ("wait 0.4", "tap 640 400", "wait 0.1");
		Assert.True (Run.Find ("Halloween").transform.position.y > 0);
		Assert.Equal (Color.clear, Canvas ().GetPixel (256, 256));
		string[] effects = run.Do ("wait 1", "tap 640 400", "wait 0.1");
		Assert.Equal (new Vector3 (0, 0, -300), Run.Find ("Halloween").transform.position);
		Assert.Contains ("play one shot paint_brush_02(New) on Main Camera", effects);
		Assert.True (Near (Dark, Canvas ().GetPixel (256, 256)));
		Run.NoExceptions ();
	}

	[Fact]
	public void AColourTapSaysItsNameMovesTheIndicatorAndSetsThePaintAndASecondTapOnlySaysItAgain ()
	{
		Run run = new Run ("DrawingShapes");
		run.Do ("wait 1.5");
		// A tap on a colour reports only its spoken name, and the selection indicator ends up on
		// the Red button.
		Assert.Equal (new[] { "play word_Red on Main Camera" }, run.Do ("tap 1185 425", "wait 0.1"));
		Assert.Equal (Run.Find ("Red").transform.position, Run.Find ("ColorSelState(Clone)").transform.position);
		Assert.Equal (new[] { "play word_Red on Main Camera" }, run.Do ("wait 1", "tap 1185 425", "wait 0.1"));
		run.Do ("tap 640 400", "wait 0.1");
		Assert.True (Near (new Color (219f / 255f, 5f / 255f, 0f, 1f), Canvas ().GetPixel (256, 256)));
	}

	[Fact]
	public void TheThreeBrushesPaintDotsOfTheirWidths ()
	{
		Run run = new Run ("DrawingShapes");
		// Each brush button is followed by a tap on screen row 600 at x 340, 540 and 740; at two
		// screen pixels a texture pixel from 640,400 = 256,256, these land at texture 106, 206 and
		// 306 on row 356.
		run.Do ("wait 1.5", "tap 60 600", "tap 340 600", "tap 60 510", "tap 540 600", "tap 60 420", "tap 740 600", "wait 0.1");
		int wide = Painted (106, 356), middle = Painted (206, 356), thin = Painted (306, 356);
		Assert.True (wide > middle && middle > thin && thin > 0, wide + " " + middle + " " + thin);
	}

	[Fact]
	public void ADragPaintsAStrokeAlongTheFinger ()
	{
		Run run = new Run ("DrawingShapes");
		// A drag along the Red button paints nothing; the next one on the shape paints.
		run.Do ("wait 1.5", "drag 1185 425 1185 500", "drag 600 300 800 300", "wait 0.1");
		// The stroke from screen 600 to 800 on y 300 maps to texture x 236 to 336 on row 206, so
		// 250, 290 and 330 lie on it while 256,256 stays clear.
		foreach (int x in new[] { 250, 290, 330 })
			Assert.True (Near (Dark, Canvas ().GetPixel (x, 206)), "pixel " + x);
		Assert.Equal (Color.clear, Canvas ().GetPixel (256, 256));
	}

	[Fact]
	public void TheBucketFloodsTheTappedAreaUpToTheBorderColour ()
	{
		Run run = new Run ("DrawingShapes");
		// Red is chosen before the bucket, and the tap on the centre starts the fill.
		run.Do ("wait 1.5", "tap 1185 425", "tap 60 330", "tap 640 400", "wait 0.1");
		Texture2D canvas = Canvas ();
		Color red = new Color (219f / 255f, 5f / 255f, 0f, 1f);
		Assert.True (Near (red, canvas.GetPixel (157, 157)) && Near (red, canvas.GetPixel (355, 300)));
		// Pixel 156,200, one column left of the filled 157, keeps its own colour, so the fill
		// stops there.
		Assert.True (Near (new Color (0.34509805f, 0.34901962f, 0.35686275f, 1f), canvas.GetPixel (156, 200)));
		Assert.False (Near (red, canvas.GetPixel (100, 100)));
	}

	[Fact]
	public void TheCameraSavesTheScreenshotAndTheNextShapesCycleThroughTenLevels ()
	{
		Run run = new Run ("DrawingShapes");
		// The brush and colour UI are hidden while the screenshot is saved.
		run.Do ("wait 1.5", "down 1070 30", "up 1070 30", "wait 0.2");
		Assert.False (Run.Find ("UI_Brush").activeInHierarchy);
		Assert.False (Run.Find ("Red").activeInHierarchy);
		Assert.True (File.Exists (Path.Combine (Application.persistentDataPath, "DrawingShapes_Screenshot.png")));
		run.Do ("wait 4.5");
		Assert.True (Run.Find ("UI_Brush").activeInHierarchy);
		Assert.Equal (2, PlayerPrefs.GetInt ("currentLevel"));
		Assert.Contains ("\"attempted\":1", PlayerPrefs.GetString ("CoreData_23"));
		// Nine more presses step through levels 3 to 10 and back to 1, so ten levels cycle.
		for (int level = 3; level <= 11; level++) {
			run.Do ("down 1070 30", "up 1070 30", "wait 5");
			Assert.Equal (level == 11 ? 1 : level, PlayerPrefs.GetInt ("currentLevel"));
		}
		Run.NoExceptions ();
	}

	[Fact]
	public void TheMenuSlidesInAnIconLoadsItsShapeAndBackClosesIt ()
	{
		Run run = new Run ("DrawingShapes");
		run.Do ("wait 1.5", "tap 210 30", "wait 1.2");
		Assert.Equal (new Vector3 (0, 0, -475), Run.Find ("ShapesMenu").transform.position);
		// While the menu shows, a tap on the shape beside the icons paints nothing.
		run.Do ("tap 640 100", "wait 0.1");
		// Screen 640,100 maps to texture 256,106, the pixel checked here.
		Assert.Equal (Color.clear, Canvas ().GetPixel (256, 106));
		run.Do ("tap 600 540", "wait 1.5");
		Assert.Equal (3, PlayerPrefs.GetInt ("currentLevel"));
		Assert.Equal (new Vector3 (0, 800, -475), Run.Find ("ShapesMenu").transform.position);
		// Opening and closing again leaves the menu raised, swaps the back button for the menu
		// button and keeps the level.
		run.Do ("tap 210 30", "wait 1.2", "tap 210 30", "wait 1");
		Assert.Equal (new Vector3 (0, 800, -475), Run.Find ("ShapesMenu").transform.position);
		Assert.False (Run.Find ("UI_BackButton").activeInHierarchy);
		Assert.True (Run.Find ("UI_MenuButton").activeInHierarchy);
		Assert.Equal (3, PlayerPrefs.GetInt ("currentLevel"));
	}
}
