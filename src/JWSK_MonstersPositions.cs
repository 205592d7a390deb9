using System.Collections;
using UnityEngine;

/// <summary>
/// The y positions of the monster rows, spread over the upper half of the screen.
/// </summary>
public class JWSK_MonstersPositions
{
    public static ArrayList SetMonstersPositions(ArrayList monsters, int noOfRows)
    {
        ArrayList positions = new ArrayList();
        int rows = Mathf.Min(noOfRows, monsters.Count);
        for (int i = 0; i < rows; i++)
        {
            positions.Add(JWSK_Constants.ScreenHieght * 0.25f - i * JWSK_Constants.ScreenHieght * 0.5f / rows);
        }
        return positions;
    }
}
