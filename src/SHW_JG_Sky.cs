/*
 * Sets the first background texture and day sound, then alternates between day and night by fading
 * the nightSky object in and out on a timer and swapping the background clip to match.
 */
using UnityEngine;

public class SHW_JG_Sky : MonoBehaviour
{
    public Texture2D[] backgroundTextures;
    public GameObject bg1;
	public GameObject nightSky;
	public AudioClip backgroundSound;
	public AudioClip backgroundNightSound;

    private GameObject currentBG;
    private int currentBGIndex;

    private GameObject CreateBackground(string name)
    {
        GameObject BG1 = null;
        
        string resourceName = "JigSaw/Background/" + name;

        Material backgroundImage = LoadLocalGame.getAssetAccordingToAvailableResource(resourceName) as Material;
        
        BG1 = Cocos2DExtensions.CreateSpriteWithSize(BG1, name, 1365 , 800, false);

        BG1.renderer.material = backgroundImage;
        return BG1;
    }

    public void QuestionCompleteAnimation()
    {
    }

    private void AnimationCompleted(GameObject tempObject)
    {
        
    }

    void Start()
    {
        int randomNumber = Random.Range(0, 4);

        bg1.renderer.material.mainTexture = backgroundTextures[0];
        currentBG = bg1;

		audio.clip = backgroundSound;
		audio.Play ();
		Invoke("enableNightMode", 20);
    }

	/// <summary>
	/// An alpha of exactly 0 means it is day. In that case the night sky fades in over 5 s, the
	/// check runs again in 15 s, and the night clip starts after 2 s. Otherwise the night sky fades
	/// out over 5 s after a 1 s delay, the check repeats in 20 s, and the day clip returns. The
	/// first call comes 20 s after Start.
	/// </summary>
	private void enableNightMode()
	{
		if (nightSky.renderer.material.color.a == 0)
		{
            iTween.FadeTo(nightSky, 1, 5f);
		    Invoke("enableNightMode", 15.0f);

			audio.clip = backgroundNightSound;
			audio.PlayDelayed (2.0f);
		}
		else
		{
            iTween.FadeTo(nightSky, iTween.Hash("alpha", 0, "time", 5.0d, "delay", 1));
		   Invoke("enableNightMode", 20);

			audio.clip = backgroundSound;
			audio.PlayDelayed (2.0f);
		}
	}
}
