using UnityEngine;

public class AGInterstitialController : MonoBehaviour
{

        // Use this for initialization
        void Start()
        {
                Invoke("ShowInterstitialBanner", AGGameSeparate.InterstitialGameTime);
        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// Reschedules itself, so after the first ad another shows every InterstitialGameTime
        /// seconds.
        /// </summary>
        void ShowInterstitialBanner()
        {
                AGAdBanner.ShowAdMobInterstitial();
                Invoke("ShowInterstitialBanner", AGGameSeparate.InterstitialGameTime);
        }
}
