/// <summary>
/// Where a banner ad is shown; the value is passed to the Android plugin's credentials.
/// </summary>
public enum AGAdBannerPosition
{
	AGAdBannerPositionTop,
	AGAdBannerPositionBottom
}
