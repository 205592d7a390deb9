/*
 * Two shared static RGBA colors, pure white and a light grey, that any caller can read or
 * reassign.
 */
using UnityEngine;

public class AGColors  {
	public static Color WHITE_COLOR = new Color(1f, 1f, 1f, 1f);
	public static Color GREY_COLOR = new Color(0.87f, 0.86f, 0.87f, 1f);
}
