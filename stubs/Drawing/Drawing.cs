// Stand-in for the texture-painting script (Drawing, its anti-aliasing setting Samples, and the
// BrushTool and EraserTool settings), written from its callers: paints a line or a dot of a width
// into a texture's pixels, the hardness softening its edge, blended in the colour.
using UnityEngine;

public enum Samples { None = 1, Samples2 = 2, Samples4 = 4, Samples8 = 8, Samples16 = 16 }

public class BrushTool
{
	public float width = 10f;
	public float hardness = 16f;
}

// The eraser is a brush the callers paint in white.
public class EraserTool : BrushTool { }

public static class Drawing
{
	/// <summary>Coverage samples taken in each pixel to smooth the edge.</summary>
	public static Samples NumSamples = Samples.Samples4;

	/// <summary>A dot of the width at the pixel point.</summary>
	public static Texture2D Paint (Vector2 pos, float width, Color col, float hardness, Texture2D tex)
	{
		return PaintLine (pos, pos, width, col, hardness, tex);
	}

	/// <summary>
	/// A stroke of the width from one pixel point to the other, with round ends. A pixel takes the
	/// colour by the share of it the stroke covers; the edge fades over radius / hardness pixels.
	/// </summary>
	public static Texture2D PaintLine (Vector2 from, Vector2 to, float width, Color col, float hardness, Texture2D tex)
	{
		float radius = width / 2f;
		float fade = hardness > 0f ? radius / hardness : radius;
		int samples = Mathf.Max (1, (int)NumSamples);
		int side = Mathf.Max (1, Mathf.RoundToInt (Mathf.Sqrt (samples)));
		int xMin = Mathf.Max (0, Mathf.FloorToInt (Mathf.Min (from.x, to.x) - radius - 1));
		int xMax = Mathf.Min (tex.width - 1, Mathf.CeilToInt (Mathf.Max (from.x, to.x) + radius + 1));
		int yMin = Mathf.Max (0, Mathf.FloorToInt (Mathf.Min (from.y, to.y) - radius - 1));
		int yMax = Mathf.Min (tex.height - 1, Mathf.CeilToInt (Mathf.Max (from.y, to.y) + radius + 1));
		for (int y = yMin; y <= yMax; y++) {
			for (int x = xMin; x <= xMax; x++) {
				float cover = 0f;
				for (int j = 0; j < side; j++)
					for (int i = 0; i < side; i++) {
						Vector2 p = new Vector2 (x + (i + 0.5f) / side - 0.5f, y + (j + 0.5f) / side - 0.5f);
						float d = DistanceToSegment (p, from, to);
						cover += fade > 0f ? Mathf.Clamp01 ((radius - d) / fade) : (d <= radius ? 1f : 0f);
					}
				cover /= side * side;
				if (cover > 0f)
					tex.SetPixel (x, y, Color.Lerp (tex.GetPixel (x, y), col, cover * col.a));
			}
		}
		return tex;
	}

	static float DistanceToSegment (Vector2 p, Vector2 a, Vector2 b)
	{
		Vector2 ab = b - a;
		float t = ab.sqrMagnitude > 0f ? Mathf.Clamp01 (Vector2.Dot (p - a, ab) / ab.sqrMagnitude) : 0f;
		return Vector2.Distance (p, a + ab * t);
	}
}
