// The InitialScreen scene as its scene file holds it: the full camera with AGInitialScreen, the
// loading text and the logo.
using UnityEngine;
using static SceneKit;

public static class InitialScreenScene
{
	[Scene ("InitialScreen")]
	static void Build ()
	{
		Camera camera = MainCamera (new Vector3 (0, 0, -100), 400f);
		AGInitialScreen screen = camera.gameObject.AddComponent<AGInitialScreen> ();
		screen.logoImage = Quad ("Logo", new Vector3 (-300, 0, 0), new Vector2 (400, 400), Texture ("InitialScreen/Logo", 400, 400));
		screen.loadingText = Obj ("LoadingText", new Vector3 (450, -300, 0));
		screen.loadingText.AddComponent<TextMesh> ().text = "Loading...";
	}
}
