using System.Collections;
using UnityEngine;

/// <summary>
/// Small helpers shared by the games.
/// </summary>
public class RU_Helper
{
	/// <summary>
	/// Shuffles the list in place (Fisher-Yates over the engine's random numbers).
	/// </summary>
	public static void Shuffle(ArrayList list)
	{
		for (int i = list.Count - 1; i > 0; i--)
		{
			int j = Random.Range(0, i + 1);
			object swap = list[i];
			list[i] = list[j];
			list[j] = swap;
		}
	}
}
