using UnityEngine;

/// <summary>
/// Paths and value helpers shared by the stone scripts and the drawing game's data.
/// </summary>
public class SSS_Constants
{
	public const string _stonesTexturePath = "SSS/Stones/";

	// A number read from plist data (int, long, float or double) as an int; none is 0.
	public static int GetAsInt(System.Object theObject)
	{
		return (int) System.Convert.ToDouble(theObject);
	}
}
