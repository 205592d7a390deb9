// Stand-in for the analytics service's script: the app's name, version and tracking id, a session
// started by the component, and events, each printed.
using UnityEngine;

public class Analytics : MonoBehaviour
{
	public static string AppName;
	public static string AppVersion;
	public static string TrackingId;

	void Start ()
	{
		DontDestroyOnLoad (gameObject);
		EngineHost.Effect ("analytics session: " + TrackingId + " " + AppName + " " + AppVersion);
	}

	public static void sendEvent (string eventCategory, string eventAction, string eventLabel, int eventValue)
	{
		EngineHost.Effect ("analytics event: " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + eventValue + " to " + TrackingId);
	}
}
