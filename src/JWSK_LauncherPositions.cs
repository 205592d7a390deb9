using UnityEngine;

/// <summary>
/// Where the slings stand: one per launcher in "Y" mode, the single sling in "N" mode.
/// </summary>
public class JWSK_LauncherPositions
{
    public static Vector3[] LauncherPositionsY = new Vector3[] { new Vector3(-12f, 4f, -2f), new Vector3(-12f, 0f, -2f), new Vector3(-12f, -4f, -2f) };

    public static Vector3[] LauncherPositionsN = new Vector3[] { new Vector3(-12f, 0f, -2f) };
}
