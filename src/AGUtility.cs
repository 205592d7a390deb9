using UnityEngine;

/// <summary>
/// Screen helpers for the 1280x800 design screen: the full camera shows the design's whole height
/// (800 units in landscape, 1280 in portrait), and the offsets say how far another screen's edges
/// lie from the design's.
/// </summary>
public class AGUtility
{
	public const float DESIGN_WIDTH = 1280f;
	public const float DESIGN_HEIGHT = 800f;

	// How long the home button is held before the long press counts.
	public static float HomeButtonPressDuration = 2f;

	// The portrait screen's size once the device has turned; zero until then.
	public static Vector2 PORTRAIT_RESOLUTION = Vector2.zero;

	public static void setOrientationPortrait()
	{
		Screen.orientation = ScreenOrientation.Portrait;
		PORTRAIT_RESOLUTION = new Vector2(Screen.width, Screen.height);
	}

	public static void setOrientationLandscape()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}

	public static float LandscapeUnityWidthWithFullCamera()
	{
		return DESIGN_HEIGHT * Screen.width / Screen.height;
	}

	public static float PortraitUnityWidthWithFullCamera()
	{
		return DESIGN_WIDTH * Screen.width / Screen.height;
	}

	// Sets the main camera so that the portrait view is the given number of units wide.
	public static void PortraitCameraWithWidth(float width)
	{
		Camera.main.orthographicSize = width * Screen.height / Screen.width / 2f;
	}

	public static float DeviceWidthOffset()
	{
		return (LandscapeUnityWidthWithFullCamera() - DESIGN_WIDTH) / 2f;
	}

	public static float DeviceHeightOffset()
	{
		return (DESIGN_WIDTH * Screen.height / Screen.width - DESIGN_HEIGHT) / 2f;
	}

	// A phone's screen is under 6 inches across.
	public static bool isPhone()
	{
		float inches = Mathf.Sqrt(Screen.width * Screen.width + Screen.height * Screen.height) / Screen.dpi;
		return inches < 6f;
	}

	public static bool CheckForInternetConnection()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
