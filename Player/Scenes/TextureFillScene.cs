// A canvas for TextureExtension's fills, as a colouring game holds one: a quad whose texture has a
// black ring on white. The scene's caller, driven with send, fills and prints what changed.
using System.Linq;
using UnityEngine;
using static SceneKit;

public static class TextureFillScene
{
	[Scene ("TextureFill")]
	static void Build ()
	{
		MainCamera (new Vector3 (0, 0, -10), 5f);
		Texture2D canvas = Texture2D.Blank ("Canvas", 64, 64, Color.white);
		for (int x = 0; x < 64; x++)
			for (int y = 0; y < 64; y++) {
				float d = Vector2.Distance (new Vector2 (x, y), new Vector2 (32, 32));
				if (d >= 14 && d < 16) canvas.SetPixel (x, y, Color.black);
			}
		Quad ("Canvas", Vector3.zero, new Vector2 (6, 6), canvas).AddComponent<TextureFillCaller> ();
	}
}

/// <summary>Calls the fills on the canvas: "FillArea X,Y" and "FillBorder X,Y" paint red.</summary>
public class TextureFillCaller : MonoBehaviour
{
	Texture2D Canvas { get { return (Texture2D)renderer.material.mainTexture; } }

	int[] Point (string xy) { return xy.Split (',').Select (int.Parse).ToArray (); }

	void Report (string what)
	{
		int red = Canvas.GetPixels ().Count (c => c == Color.red);
		EngineHost.Effect (what + ": " + red + " red pixels");
	}

	void FillArea (string xy)
	{
		int[] p = Point (xy);
		Canvas.FloodFillArea (p [0], p [1], Color.red);
		Canvas.Apply ();
		Report ("FloodFillArea " + xy);
	}

	void FillBorder (string xy)
	{
		int[] p = Point (xy);
		Canvas.FloodFillBorder (p [0], p [1], Color.red, Color.black);
		Canvas.Apply ();
		Report ("FloodFillBorder " + xy);
	}
}
