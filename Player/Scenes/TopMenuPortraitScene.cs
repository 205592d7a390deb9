// A portrait game's camera with its top menu and the home and world buttons, one scene for each
// portrait top menu: TopMenuPortrait and TopMenuPortraitAdjustHeight. The game shows in portrait,
// and its full camera is 1280 units high.
using UnityEngine;
using static SceneKit;

public static class TopMenuPortraitScene
{
	[Scene ("TopMenuPortrait")]
	static void Portrait ()
	{
		Build<AGTopMenuPortrait> ((m, home, world) => { m.homeButton = home; m.worldButton = world; });
	}

	[Scene ("TopMenuPortraitAdjustHeight")]
	static void AdjustHeight ()
	{
		Build<AGTopMenuPortraitAdjustHeight> ((m, home, world) => { m.homeButton = home; m.worldButton = world; });
	}

	static void Build<T> (System.Action<T, GameObject, GameObject> set) where T : Component
	{
		Screen.orientation = ScreenOrientation.Portrait;
		Texture (AGTopMenu.TopMenuImage, 84, 84);
		Texture (AGTopMenu.TopMenuSelectedImage, 84, 84);
		Camera camera = MainCamera (new Vector3 (0, 0, -1000), 640);
		GameObject home = Quad ("HomeButton", Vector3.zero, Vector2.one);
		home.AddComponent<BoxCollider> ();
		GameObject world = Quad ("WorldButton", Vector3.zero, Vector2.one, Texture ("HomeScreen/Sprites/WorldButton", 84, 84));
		world.AddComponent<BoxCollider> ();
		set (camera.gameObject.AddComponent<T> (), home, world);
	}
}
