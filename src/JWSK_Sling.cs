using UnityEngine;

/// <summary>
/// Icky's sling: the ammo sits in it at the launcher position.
/// </summary>
public class JWSK_Sling : MonoBehaviour
{
    public void InitializeIckySling(Vector3 position)
    {
        transform.position = position;
    }
}
