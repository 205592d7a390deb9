using System.Collections;
using UnityEngine;

/// <summary>
/// Sling King's shared values: the screen's size in world units and list helpers.
/// </summary>
public class JWSK_Constants
{
    public static float ScreenHieght
    {
        get { return Camera.main.orthographicSize * 2f; }
    }

    public static float ScreenWidth
    {
        get { return ScreenHieght * Camera.main.aspect; }
    }

    /// <summary>
    /// Shuffles the list in place and returns it.
    /// </summary>
    public static ArrayList ShuffleArrayList(ArrayList list)
    {
        RU_Helper.Shuffle(list);
        return list;
    }

    public static void DisplayArraylist(ArrayList list)
    {
        foreach (object item in list)
        {
            Debug.Log(item);
        }
    }

    /// <summary>
    /// The colour named in the colors table, written "r,g,b"; white when it is not there.
    /// </summary>
    public static Color GetColor(Hashtable colors, string name)
    {
        string rgb = colors[name] as string;
        if (rgb == null)
        {
            return Color.white;
        }
        string[] parts = rgb.Split(',');
        return new Color(float.Parse(parts[0]), float.Parse(parts[1]), float.Parse(parts[2]));
    }
}
