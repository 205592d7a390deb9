using UnityEngine;

/// <summary>
/// The level's opening animation; it is gone when Icky starts skipping, 7 seconds later.
/// </summary>
public class JWSK_IntroAnimation : MonoBehaviour
{
    public void InitializeIntroAnimation()
    {
        GetComponent<Animator>().Play("Intro");
        Destroy(gameObject, 7f);
    }
}
