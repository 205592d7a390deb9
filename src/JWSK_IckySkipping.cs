using UnityEngine;

/// <summary>
/// Icky skips to the first sling in the 5 seconds before the wave starts.
/// </summary>
public class JWSK_IckySkipping : MonoBehaviour
{
    public void initializeIckySkipping(Vector3 slingPosition)
    {
        iTween.MoveTo(gameObject, slingPosition, 5f);
        Destroy(gameObject, 5f);
    }
}
