using UnityEngine;

/// <summary>
/// The five ammo slots of "N" mode: slot 0 is in the sling, the others wait in a queue on the ground.
/// </summary>
public class JWSK_AmmoPositions
{
    public static Vector3[] AmmoPositionsN = new Vector3[] { new Vector3(-12f, 0f, -3f), new Vector3(-14f, -7f, -3f), new Vector3(-12.5f, -7f, -3f), new Vector3(-11f, -7f, -3f), new Vector3(-9.5f, -7f, -3f) };
}
