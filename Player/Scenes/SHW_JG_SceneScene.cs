// The jigsaw scene as its scene file holds it: the game manager (first, so that its Start hides the
// menu before the menu starts), the pieces' tray, the menu, the wireframe and the pieces' layer, the
// sky, Icky, the environment, the star count and the menu button; and the prefabs and placeholder
// art it loads. World units are the design screen's pixels, around its centre.
using System.Linq;
using UnityEngine;
using static SceneKit;

public static class SHW_JG_SceneScene
{
	/// <summary>A quad of its texture's size at scale 1, as the scene's sprites are.</summary>
	static GameObject Sprite2D (string name, Vector3 position, Texture2D texture, Transform parent = null)
	{
		// Builds a size-one quad, then multiplies the shared mesh's x and y by the texture's pixel
		// size and flattens z; for a 100x120 texture, a vertex at (0.5, -0.5) would move to (50,
		// -60). The texture must not be null.
		GameObject g = Quad (name, position, Vector2.one, texture, parent);
		Mesh m = g.GetComponent<MeshFilter> ().sharedMesh;
		m.vertices = m.vertices.Select (v => new Vector3 (v.x * texture.width, v.y * texture.height, 0)).ToArray ();
		return g;
	}

	/// <summary>A clip of a length that moves its object along x (and y) and calls its events.</summary>
	static Animation Flight (GameObject g, string name, float seconds, Vector2 from, Vector2 to, params string[] startAndEndEvents)
	{
		AnimationClip clip = new AnimationClip { name = name, length = seconds };
		clip.SetCurve ("", typeof (Transform), "localPosition.x", AnimationCurve.Linear (0, from.x, seconds, to.x));
		clip.SetCurve ("", typeof (Transform), "localPosition.y", AnimationCurve.Linear (0, from.y, seconds, to.y));
		// The last name becomes an event at the clip's end and every earlier one an event at 0, so
		// PlaySound, animationended on a 10 s clip fires at 0 and 10 s. No z curve is set, so z
		// keeps its value.
		for (int i = 0; i < startAndEndEvents.Length; i++)
			clip.AddEvent (new AnimationEvent { time = i == startAndEndEvents.Length - 1 ? seconds : 0f, functionName = startAndEndEvents [i] });
		Animation a = g.AddComponent<Animation> ();
		a.clip = clip;
		return a;
	}

	static AudioSource Source (GameObject g, AudioClip clip)
	{
		AudioSource s = g.AddComponent<AudioSource> ();
		// Off, so the source never starts by itself when it wakes.
		s.playOnAwake = false;
		s.clip = clip;
		return s;
	}

	[Scene ("SHW_JG_Scene")]
	static void Build ()
	{
		// The 2x2 pieces' hit boxes are 500 units wide, the others' 256: the pieces are drawn to fit.
		string[] grids = { "2x2", "2x3", "2x4", "3x3" };
		// Piece counts pair with grids by index, rows times columns: 2x2 gives 4 and 3x3 gives 9.
		int[] pieces = { 4, 6, 8, 9 };
		Texture ("JigSaw/Jigsaw_Assets/Cover", 700, 500);
		for (int g = 0; g < grids.Length; g++) {
			string m = grids [g];
			Texture ("JigSaw/Jigsaw_Assets/References/Ref_" + m, 400, 500);
			Texture ("JigSaw/Jigsaw_Assets/" + m + "/" + m + "_puzzlecomplete", 400, 500);
			// Pieces are numbered from 1; the 2x2 grid's pieces are 400x300 and every other grid's
			// are 220x200, so g 0 loads 2x2_1 to 2x2_4.
			for (int i = 1; i <= pieces [g]; i++) Texture ("JigSaw/Jigsaw_Assets/" + m + "/" + m + "_" + i, g == 0 ? 400 : 220, g == 0 ? 300 : 200);
		}
		for (int i = 1; i <= 5; i++) Texture ("JigSaw/Menu/Menu_Icons/Icons_0" + i, 180, 160);
		Clip ("ShapeBuilding/Sounds/ShapeWorld_SFX_balloon", 3f);
		// The flying plane's and rocket's sheets, whose frames their data files under src/Resources name.
		Texture ("ShapeBuilding/FlyingObjects/Plane/SHW_Flying_1", 260, 260);
		Texture ("ShapeBuilding/FlyingObjects/Rocket/SHW_Rocket", 120, 180);

		Prefab ("JigSaw/BatParticleHalloween", () => {
			GameObject bats = Obj ("BatParticleHalloween", Vector3.zero);
			bats.AddComponent<ParticleSystem> ();
			return bats;
		});
		Prefab ("HomeScreenNew/PagingIndicators/PagingIndicator", () => {
			GameObject indicator = Obj ("PagingIndicator", Vector3.zero);
			// Active and InActive overlap at the indicator's origin, both 16 units square.
			Sprite2D ("Active", Vector3.zero, Texture ("HomeScreenNew/PagingIndicators/Active", 16, 16), indicator.transform);
			Sprite2D ("InActive", Vector3.zero, Texture ("HomeScreenNew/PagingIndicators/InActive", 16, 16), indicator.transform);
			return indicator;
		});
		// The flying objects start off one side of the sky, behind the wireframe, and cross it.
		Prefab ("JigSaw/FlyingObjects/Plane/SHW_PlanePrefab", () => {
			// The plane gets no flight clip; it starts at x 800, y 260, and its fire quad sits 110
			// units to its right, one unit behind.
			GameObject plane = Obj ("SHW_PlanePrefab", new Vector3 (800, 260, 300));
			Source (plane, null);
			SHW_Plane script = plane.AddComponent<SHW_Plane> ();
			script.planeMain = Quad ("PlaneMain", Vector3.zero, Vector2.one, null, plane.transform);
			script.planeFire = Quad ("PlaneFire", new Vector3 (110, 0, 1), Vector2.one, null, plane.transform);
			return plane;
		});
		Prefab ("JigSaw/FlyingObjects/Satellite/SatellitePrefab", () => {
			GameObject satellite = Sprite2D ("SatellitePrefab", new Vector3 (-800, 300, 300), Texture ("JigSaw/FlyingObjects/Satellite/Satellite", 120, 80));
			// Crosses 1600 units from left to right in 12 s, about 133 a second, while dropping
			// from y 300 to 220; animationended fires at 12 s.
			Flight (satellite, "SatelliteFly", 12f, new Vector2 (-800, 300), new Vector2 (800, 220), "animationended");
			satellite.AddComponent<SHW_Alien> ();
			return satellite;
		});
		Prefab ("JigSaw/FlyingObjects/AlienShip/AlienshipPrefab", () => {
			GameObject alien = Sprite2D ("AlienshipPrefab", new Vector3 (800, 200, 300), Texture ("JigSaw/FlyingObjects/AlienShip/Alienship", 150, 90));
			// Flies from right to left in 10 s while rising from y 200 to 280; PlaySound fires at
			// 0 and animationended at 10 s.
			Flight (alien, "AlienshipFly", 10f, new Vector2 (800, 200), new Vector2 (-800, 280), "PlaySound", "animationended");
			Source (alien, Clip ("JigSaw/FlyingObjects/AlienShip/Alienship_SFX", 3f));
			alien.AddComponent<SHW_Alien> ();
			return alien;
		});
		Prefab ("JigSaw/FlyingObjects/Rocket/RocketPrefab", () => {
			GameObject rocket = Obj ("RocketPrefab", new Vector3 (-500, -500, 300));
			// Moves diagonally from (-500, -500) to (600, 550) in 8 s; playRocketSound fires at 0
			// and RemoveFlyingElement at the end.
			Flight (rocket, "RocketFly", 8f, new Vector2 (-500, -500), new Vector2 (600, 550), "playRocketSound", "RemoveFlyingElement");
			Source (rocket, Clip ("JigSaw/FlyingObjects/Rocket/Rocket_SFX", 3f));
			SHW_Rocket script = rocket.AddComponent<SHW_Rocket> ();
			script.rocket = Quad ("Rocket", Vector3.zero, Vector2.one, null, rocket.transform);
			// The fire quad sits 100 units under the rocket and one unit behind it.
			script.rocketFire = Quad ("RocketFire", new Vector3 (0, -100, 1), Vector2.one, null, rocket.transform);
			return rocket;
		});

		MainCamera (new Vector3 (0, 0, -1000), 400f);
		// The manager's object is made here, but its script is added last, once the tray, menu and
		// menu button it is given exist.
		GameObject managerObject = Obj ("GameManager", Vector3.zero);

		// The tray the pieces are laid out in, in front of the wireframe.
		GameObject tray = Obj ("InterfaceObjects", new Vector3 (0, 0, -50));
		Source (tray, null);
		SHW_JG_InterfaceObjects interfaceObjects = tray.AddComponent<SHW_JG_InterfaceObjects> ();
		interfaceObjects.LevelCompletion = Clip ("JigSaw/Sounds/LevelCompletion", 3f);
		interfaceObjects.CorrectShapePlacementSound = Clip ("JigSaw/Sounds/CorrectShapePlacement", 0.5f);
		// The bat sound plays from a child of the tray that has its own source, separate from the
		// tray's.
		interfaceObjects._batParticleSfx = Source (Obj ("BatParticleSfx", Vector3.zero, tray.transform), Clip ("JigSaw/Sounds/BatParticle", 2f));

		GameObject menu = Obj ("Menu", new Vector3 (0, 0, -400));
		menu.AddComponent<SHW_JG_Menu> ();

		GameObject wireFrame = Obj ("WireFrame", new Vector3 (0, 0, 10));
		AnimationClip bounce = new AnimationClip { name = "WireFrameBounce", length = 0.5f };
		// The bounce clip has no curves, only an event at its midpoint, 0.25 of 0.5 s, that calls
		// playBounceSound.
		bounce.AddEvent (new AnimationEvent { time = 0.25f, functionName = "playBounceSound" });
		Animation bounceAnimation = wireFrame.AddComponent<Animation> ();
		bounceAnimation.clip = bounce;
		// So the bounce waits for an explicit Play instead of starting in the first frame.
		bounceAnimation.playAutomatically = false;
		Source (wireFrame, Clip ("JigSaw/Sounds/WireFrameBounce", 0.5f));
		wireFrame.AddComponent<SHW_JG_WireFrame> ();
		Obj ("TextureShapes", Vector3.zero);

		GameObject backgrounds = Obj ("Backgrounds", new Vector3 (0, 0, 500));
		Source (backgrounds, null).loop = true;
		SHW_JG_Sky sky = backgrounds.AddComponent<SHW_JG_Sky> ();
		sky.backgroundTextures = new Texture2D[] { Texture ("JigSaw/Background/Sky_Day", 1365, 800) };
		sky.bg1 = Sprite2D ("bg1", Vector3.zero, sky.backgroundTextures [0], backgrounds.transform);
		sky.nightSky = Sprite2D ("nightSky", new Vector3 (0, 0, -1), Texture ("JigSaw/Background/Sky_Night", 1365, 800), backgrounds.transform);
		// The night sky lies one unit in front of the day sky with alpha 0, so it stays invisible
		// until that alpha is raised; this edits the shared material.
		sky.nightSky.renderer.sharedMaterial.color = new Color (1, 1, 1, 0);
		sky.backgroundSound = Clip ("JigSaw/Sounds/Background_Day", 30f);
		sky.backgroundNightSound = Clip ("JigSaw/Sounds/Background_Night", 30f);
		SHW_JG_Environment environment = Obj ("Environment", Vector3.zero).AddComponent<SHW_JG_Environment> ();
		environment.BackgroundSprite = sky.bg1;
		// Environment works on the same day-sky object and material that the sky draws with.
		environment.backgroundMaterials = new Material[] { sky.bg1.renderer.sharedMaterial };

		SHW_JG_IckyAnimation icky = Sprite2D ("Icky", new Vector3 (425, 0, -100), Texture ("JigSaw/Icky", 100, 120)).AddComponent<SHW_JG_IckyAnimation> ();
		icky.transform.localScale = icky.ickyScale;
		// The collider matches the 100x120 texture in local units, so it scales with Icky; its
		// depth is zero.
		icky.gameObject.AddComponent<BoxCollider> ().size = new Vector3 (100, 120, 0);
		Source (icky.gameObject, null);
		icky._onTapSfx = new System.Collections.Generic.List<AudioClip> { Clip ("JigSaw/Sounds/Icky_Tap_1", 1f), Clip ("JigSaw/Sounds/Icky_Tap_2", 1f) };

		Sprite2D ("StarCountChildImage(Clone)", new Vector3 (560, 340, -100), Texture ("HomeScreenNew/StarCount", 100, 60));
		GameObject menuButton = Sprite2D ("MenuButton", new Vector3 (-580, 340, -100), Texture ("JigSaw/Menu/MenuButton", 80, 80));
		// An 80x80 collider, the size of the button's texture, lets physics raycasts hit it.
		menuButton.AddComponent<BoxCollider> ().size = new Vector3 (80, 80, 0);

		SHW_JG_GameManager manager = managerObject.AddComponent<SHW_JG_GameManager> ();
		// Resources.Load gives null if JigsawData is missing or is not a TextAsset.
		manager.LevelsDataPlist = Resources.Load<TextAsset> ("JigSaw/JigsawData");
		manager._interfaceGameObject = tray;
		manager._MenuObject = menu;
		manager.menuButton = menuButton;
		// The menu button's script gets the manager, which also holds the button.
		menuButton.AddComponent<SHW_JG_ShapeMenuButton> ().gameManager = manager;
	}
}
