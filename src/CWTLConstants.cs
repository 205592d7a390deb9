using UnityEngine;
using System.Collections;
using System.Globalization;

/// <summary>
/// The tracing game's settings and the helpers that read its data: points and rectangles are
/// written "{x, y}" and "{{x, y}, {w, h}}" in points of a 1024x768 screen whose origin is the top
/// left corner.
/// </summary>
public class CWTLConstants
{
	public const int CAT_ID = 174;
	// How far, in world units, a touch may be from a tracing point and still be on it.
	public static float distanceAllowed = 40.0f;
	public const string DATA_FILE = "CWTracingLines/CWTracingLinesData";

	public static Vector2 positionFromString(string data)
	{
		float[] values = numbersFromString(data);
		return new Vector2(values[0], values[1]);
	}

	public static Rect rectFromString(string data)
	{
		float[] values = numbersFromString(data);
		return new Rect(values[0], values[1], values[2], values[3]);
	}

	static float[] numbersFromString(string data)
	{
		string[] parts = data.Replace("{", "").Replace("}", "").Split(',');
		float[] values = new float[parts.Length];
		for (int i = 0; i < parts.Length; i++)
			values[i] = float.Parse(parts[i].Trim(), CultureInfo.InvariantCulture);
		return values;
	}

	/// <summary>A data point as a world position: the screen's centre is the origin and y grows upwards.</summary>
	public static Vector3 unityPosition(Vector2 point)
	{
		return new Vector3(point.x - 512, 384 - point.y, 0);
	}

	/// <summary>Whether a world position lies in a rectangle of the data.</summary>
	public static bool rectContainsVector3(Rect rect, Vector3 position)
	{
		Vector3 topLeft = unityPosition(new Vector2(rect.x, rect.y));
		return position.x >= topLeft.x && position.x <= topLeft.x + rect.width
			&& position.y <= topLeft.y && position.y >= topLeft.y - rect.height;
	}
}
