// The home screen as its scene file holds it for the menu, ad and purchase scripts: the camera
// with the full-camera top menu and the interstitial controller, the home and world buttons, the
// store button and the remove-ads menu; and the prefabs they load (the passcode, the child image
// and the subscription popups). One unit is one pixel; screen (640, 400) is the world's origin.
using UnityEngine;
using static SceneKit;

public static class HomeScreenScene
{
	[Scene ("HomeScreen")]
	static void Build ()
	{
		Prefabs ();
		Camera camera = MainCamera (new Vector3 (0, 0, -1000), 400);
		AGTopMenuFullCamera topMenu = camera.gameObject.AddComponent<AGTopMenuFullCamera> ();
		// The top menu lays the buttons out; their textures come from the paths it loads.
		Texture (AGTopMenu.TopMenuImage, 84, 84);
		Texture (AGTopMenu.TopMenuSelectedImage, 84, 84);
		topMenu.homeButton = Button ("HomeButton", Vector3.zero, Vector2.one, null);
		topMenu.worldButton = Button ("WorldButton", Vector3.zero, Vector2.one, Texture ("HomeScreen/Sprites/WorldButton", 84, 84));
		camera.gameObject.AddComponent<AGInterstitialController> ();

		Button ("StoreButton", new Vector3 (-500, -300, 0), new Vector2 (200, 100), Texture ("HomeScreen/Sprites/StoreButton", 200, 100))
			.AddComponent<AGOpenStore> ();

		GameObject iap = Obj ("IAPMenu", new Vector3 (400, -300, 0));
		AGIAPMenu menu = iap.AddComponent<AGIAPMenu> ();
		menu.restorePurchases = Button ("RestorePurchases", new Vector3 (-100, 0, 0), new Vector2 (160, 80), Texture ("HomeScreen/Sprites/RestorePurchases", 160, 80), iap.transform);
		menu.restorePurchases.AddComponent<AGButtonStateColor> ().highlightColor = Color.grey;
		menu.restorePurchases.GetComponent<AGButtonStateColor> ().hasCollider = true;
		menu.removeAds = Button ("RemoveAds", new Vector3 (100, 0, 0), new Vector2 (160, 80), Texture ("HomeScreen/Sprites/RemoveAds", 160, 80), iap.transform);
		AGButtonStateImage pressed = menu.removeAds.AddComponent<AGButtonStateImage> ();
		pressed.imagePath = "HomeScreen/Sprites/RemoveAdsSelected";
		pressed.hasCollider = true;
		Texture (pressed.imagePath, 160, 80);
		// The icon on the button has no collider: it lights up while its parent is pressed.
		GameObject icon = Quad ("RemoveAdsIcon", new Vector3 (0, 0, -1), new Vector2 (0.3f, 0.6f), Texture ("HomeScreen/Sprites/RemoveAdsIcon", 48, 48), menu.removeAds.transform);
		icon.AddComponent<AGButtonStateColor> ().highlightColor = Color.grey;
	}

	static GameObject Button (string name, Vector3 position, Vector2 size, Texture texture, Transform parent = null)
	{
		GameObject button = Quad (name, position, size, texture, parent);
		button.AddComponent<BoxCollider> ();
		return button;
	}

	static void Prefabs ()
	{
		// The keypad: digits 1-9 in rows from the top, 0 below them, in front of the screen.
		Prefab ("Passcode/PasscodePrefab", () => {
			GameObject view = Obj ("PasscodePrefab", new Vector3 (0, 0, -10));
			AGPasscodeView script = view.AddComponent<AGPasscodeView> ();
			script.numberKeys = new GameObject[10];
			for (int d = 0; d < 10; d++) {
				Vector3 at = d == 0 ? new Vector3 (0, -200, 0) : new Vector3 (-100 + (d - 1) % 3 * 100, 100 - (d - 1) / 3 * 100, 0);
				script.numberKeys [d] = Button ("Key" + d, at, new Vector2 (80, 80), Texture ("Passcode/Sprites/Key" + d, 80, 80), view.transform);
			}
			script.enteredText = Obj ("PasscodeText", new Vector3 (0, 200, 0), view.transform).AddComponent<TextMesh> ();
			return view;
		});
		Prefab (AGTopMenu.ChildImagePrefabPath, () => {
			GameObject child = Quad ("StarCountChildImage", Vector3.zero, new Vector2 (84, 84), Texture ("HomeScreen/Sprites/child_default_image_0", 84, 84));
			ChildImage script = child.AddComponent<ChildImage> ();
			script.starCount = Obj ("StarCount", new Vector3 (80, 0, 0), child.transform).AddComponent<TextMesh> ();
			script.starImage = Quad ("Star", new Vector3 (1.5f, 0, 0), new Vector2 (0.5f, 0.5f), Texture ("HomeScreen/Sprites/Star", 42, 42), child.transform);
			return child;
		});
		// A popup covers the screen, so any tap lands on it.
		foreach (string name in new[] { "SubscriptionPopup", "SubscriptionBenefits" })
			Prefab ("SubscriptionPops/Prefabs/" + name, () => {
				GameObject popup = Button (name, new Vector3 (0, 0, -20), new Vector2 (1280, 800), Texture ("SubscriptionPops/Sprites/" + name, 1280, 800));
				AGSubscriptionPopup script = popup.AddComponent<AGSubscriptionPopup> ();
				script.popupContainer = Quad ("Container", new Vector3 (0, 0, -1), new Vector2 (0.6f, 0.6f), null, popup.transform);
				script.popupImage = Quad ("PopupImage", new Vector3 (0, 0, -2), new Vector2 (0.4f, 0.4f), null, popup.transform);
				return popup;
			});
		foreach (string art in new[] { "", "_Book", "_Video" })
			Texture ("SubscriptionPops/Sprites/Containers/UI_CompleteDorvoriaAppPopup" + art, 768, 480);
	}
}
