/// <summary>
/// The ads of the configured networks, shown through AGAndroidSDKController while ads are on.
/// </summary>
public class AGAdBanner
{
	/// <summary>
	/// _position is an AGAdBannerPosition; _screenTop is the top of the full camera in world units,
	/// which the Android plugin does not need as it places the banner itself.
	/// </summary>
	public static void CreateAdBanner(int _position, int _screenTop)
	{
		if (!AGGameSeparate.EnableAdMob)
			return;
		AGAndroidSDKController.ShowBannerAd((AGAdBannerPosition)_position);
	}

	public static void ShowAdMobInterstitial()
	{
		if (!AGGameSeparate.EnableAdMob)
			return;
		AGAndroidSDKController.ShowInterstitialAd();
	}
}
