// The Drawing Shapes scene as its scene file holds it: the camera with the sound manager and the
// top menu, the colour deck and tool buttons, the shape menu, the drawing canvas and frame; and the
// prefabs, art and sounds the game loads. One world unit is a pixel of the 1280x800 screen; the
// shape lands at z -300, the menu slides in at z -475, so the buttons over the shape stand nearer.
using UnityEngine;
using static SceneKit;

public static class DrawingShapesScene
{
	const string Root = "SHW_DrawingShapes/";

	[Scene ("DrawingShapes")]
	static void Build ()
	{
		// Art comes before the buttons because Button fetches its icons with Resources.Load under
		// the same paths Art hands to Texture.
		Art ();
		Prefabs ();

		Camera camera = MainCamera (new Vector3 (0, 0, -1000), 400f);
		// From z -1000, a far plane of 2000 reaches z 1000, so everything here, from the back
		// button at -500 to the objects at 0, stays inside the view depth.
		camera.farClipPlane = 2000f;
		camera.gameObject.AddComponent<SSS_SoundManager> ();
		AGTopMenuFullCamera topMenu = camera.gameObject.AddComponent<AGTopMenuFullCamera> ();
		topMenu.childImage = Quad ("ChildImage", new Vector3 (-480, 340, -60), new Vector2 (80, 80));
		topMenu.homeButton = Quad ("dorvoriaHomeButton", new Vector3 (0, 0, -60), Vector2.one, Texture (AGTopMenu.TopMenuImage, 84, 84));
		// Only the home button gets a collider, so only it can be hit by a physics raycast; the
		// child image has none.
		topMenu.homeButton.AddComponent<BoxCollider> ();
		Texture (AGTopMenu.TopMenuSelectedImage, 84, 84);

		SHW_DS_GameController controller = Obj ("GameController", Vector3.zero).AddComponent<SHW_DS_GameController> ();
		controller.deck = Quad ("Deck", new Vector3 (578, 60, -40), new Vector2 (160, 500));
		controller.colors_Parent = Obj ("Colors", Vector3.zero);
		// The tool column stands at x -580 with 90 units between buttons, at y 200, 110, 20 and
		// -70; only the first brush starts with the active pencil image.
		controller.ui_PaintBrush = Button ("UI_Brush", new Vector3 (-580, 200, -50), "SW-Coloring_05_icon-pencil-color-active-ipad-hd");
		controller.ui_PaintBrush_2 = Button ("UI_Brush_2", new Vector3 (-580, 110, -50), "SW-Coloring_04_icon-pencil-color-inactive-ipad-hd");
		controller.ui_PaintBrush_3 = Button ("UI_Brush_3", new Vector3 (-580, 20, -50), "SW-Coloring_04_icon-pencil-color-inactive-ipad-hd");
		controller.ui_BucketFill = Button ("UI_Bucket", new Vector3 (-580, -70, -50), "SW-Coloring_01_icon-paint-bucket-active-ipad-hd");
		// The camera and menu buttons sit at z -350, nearer than the shape at -300, in the bottom
		// corners at x ±430, y -370.
		controller.ui_Camera = Button ("UI_Camera", new Vector3 (430, -370, -350), "SW-Coloring_07_camera-inactive-ipad-hd");
		controller.ui_shapesMenu = Button ("UI_MenuButton", new Vector3 (-430, -370, -350), null);
		// The back button shares the menu button's spot but at z -500, in front of the menu at
		// -475, and it starts inactive; both get no texture because their image is null.
		controller.ui_backButton = Button ("UI_BackButton", new Vector3 (-430, -370, -500), null);
		controller.ui_backButton.SetActive (false);
		controller.drawingObj = Quad ("drawingObj", new Vector3 (0, 0, -200), new Vector2 (512, 512));
		// Frame_Only spans 1040x800 just behind the shape; its renderer is off, so it stays active
		// but draws nothing.
		Quad ("Frame_Only", new Vector3 (0, 0, -310), new Vector2 (1040, 800)).renderer.enabled = false;
		Quad ("ShapeMenuIconPrefab", new Vector3 (-430, -370, -60), new Vector2 (100, 80));

		// The menu waits above the screen until the menu button slides it in.
		GameObject menu = Obj ("ShapesMenu", new Vector3 (0, 800, -475));
		controller._MenuObject = menu;
		// The controller and the menu reference each other: the controller keeps the menu object,
		// and the menu's script gets the controller.
		menu.AddComponent<SHW_DS_MainMenu> ().gameController = controller;
	}

	/// <summary>
	/// Makes an 80x80 quad with a collider and the DS_Interface tag; a null image, or a path where
	/// Resources.Load finds no Texture, leaves a null texture.
	/// </summary>
	static GameObject Button (string name, Vector3 position, string image)
	{
		GameObject button = Quad (name, position, new Vector2 (80, 80), image == null ? null : Resources.Load (SHW_DS_Constants._optionsImagesPath + image) as Texture);
		button.AddComponent<BoxCollider> ();
		button.tag = "DS_Interface";
		return button;
	}

	static void Art ()
	{
		// These option icons are loaded at the 80x80 button size; the camera's active image is
		// loaded, though the camera button starts with the inactive one.
		foreach (string image in new[] { "SW-Coloring_01_icon-paint-bucket-active-ipad-hd", "SW-Coloring_04_icon-pencil-color-inactive-ipad-hd",
			"SW-Coloring_05_icon-pencil-color-active-ipad-hd", "SW-Coloring_06_camera-active-ipad-hd", "SW-Coloring_07_camera-inactive-ipad-hd" })
			Texture (SHW_DS_Constants._optionsImagesPath + image, 80, 80);
		Texture (Root + "Sprites/DS_emtpyTracing", 512, 512);
		Texture (SHW_DS_Constants._NewSkinShapes + "drawing-bg", 512, 512);
		// The bucket's source image: a border-coloured square outline the fill stops at.
		Texture2D bordered = Texture (SHW_DS_Constants._Shapes_1_10 + "drawing-bg", 512, 512);
		// Each pass sets one pixel on each side: rows y 156 and 356, columns x 156 and 356. That
		// makes a 201-pixel outline centred at 256 in the 512 texture.
		for (int i = 156; i <= 356; i++)
			foreach (Vector2 p in new[] { new Vector2 (i, 156), new Vector2 (i, 356), new Vector2 (156, i), new Vector2 (356, i) })
				bordered.SetPixel ((int)p.x, (int)p.y, new Color (0.34509805f, 0.34901962f, 0.35686275f, 1f));
		// SetPixel only changes the texture's CPU copy; Apply uploads the outline so it is drawn.
		bordered.Apply ();
		for (int level = 1; level <= 10; level++) {
			// Format 00 pads the level, so 1 gives 01 and 10 stays 10, matching the skin and icon
			// names.
			string index = level.ToString ("00");
			Texture (SHW_DS_Constants._NewSkinShapes + index, 512, 512);
			Texture (SHW_DS_Constants._NewSkin_Shapes_Menu_Icons + "Icons_" + index, 150, 150);
		}
		// The colour words follow the same order as the colour images below, purple first and
		// black last.
		string[] colors = { "Purple", "Blue", "Green", "Red", "Gray", "White", "Pink", "Cyan", "Yellow", "Orange", "Brown", "Black" };
		foreach (string color in colors)
			Clip (SHW_DS_Constants._soundsPath + "word_" + color, 0.8f);
		foreach (string image in new[] { "SW-Coloring_09_Color-purple-144-0-142-ipad-hd", "SW-Coloring_11_Color-blue-dark-29-55-166-ipad-hd",
			"SW-Coloring_14_Color-green-86-191-0-ipad-hd", "SW-Coloring_15_Color-Red-219-5-0-ipad-hd", "SW-Coloring_22_Color-Gray-152-152-152-ipad-hd",
			"SW-Coloring_19_Color-white-255-255-255-ipad-hd", "SW-Coloring_10_Color-baby-pink-255-166-172-ipad-hd", "SW-Coloring_21_Color-Cyan-0-255-255-ipad-hd",
			"SW-Coloring_13_Color-yellow-255-222-0-ipad-hd", "SW-Coloring_16_Color-Orange-255-116-0-ipad-hd", "SW-Coloring_18_Color-brown-dark-117-76-41-ipad-hd",
			"SW-Coloring_20_Color-black-0-0-0-ipad-hd" })
			Texture (SHW_DS_Constants._newColorImagesPath + image, 60, 60);
		foreach (string sound in new[] { "all_pick_2", "word_color", "all_pick_color", "all_praise_1", "SHW_word_Halloween" })
			Clip (SHW_DS_Constants._soundsPath + sound, 1.5f);
		foreach (string sound in new[] { "BumperCar_SFX_Intro_A_01", "Colors_SFX_camera_02", "Colors_SFX_camera_03", "Colors_SFX_brush_click_01",
			"Colors_SFX_bucket_click_01", "bucket_splash_04", "paint_brush_02(New)" })
			Clip (SHW_DS_Constants._soundsPath + sound, 0.5f);
		Texture ("HomeScreen/Sprites/child_default_image_0", 128, 128);
	}

	static void Prefabs ()
	{
		string path = SHW_DS_Constants._prefabsPath;
		// The shape holder: one quad with the background and the shape skin as its two materials,
		// 1024 units across so that its 512-pixel textures take half a pixel a unit.
		Prefab (path + "ShapeObject", () => {
			GameObject holder = Quad ("ShapeObject", Vector3.zero, new Vector2 (1024, 1024));
			holder.renderer.sharedMaterials = new[] { new Material (Shader.Find ("Unlit/Transparent")), new Material (Shader.Find ("Unlit/Transparent")) };
			holder.AddComponent<SHW_DS_CreateMeshes> ();
			return holder;
		});
		Prefab (path + "Shape", () => Quad ("Shape", Vector3.zero, Vector2.one));
		Prefab (path + "Indicator", () => Quad ("Indicator", Vector3.zero, new Vector2 (30, 30)));
		Prefab (path + "ColorSelState", () => Quad ("ColorSelState", Vector3.zero, new Vector2 (70, 70)));
		Prefab (path + "colorsLabel", () => {
			GameObject label = Quad ("colorsLabel", Vector3.zero, new Vector2 (120, 40));
			Obj ("colorText", new Vector3 (0, 0, -1), label.transform).AddComponent<TextMesh> ();
			return label;
		});
		Prefab (path + "Frame", () => {
			GameObject frame = Quad ("Frame", Vector3.zero, Vector2.one);
			// The children are sized in the frame's own units: the screenshot fills 0.8 of it, and
			// the text sits at -0.45, near the bottom edge at -0.5.
			Quad ("ScreenShot", new Vector3 (0, 0, -1), new Vector2 (0.8f, 0.8f), null, frame.transform);
			Quad ("Text", new Vector3 (0, -0.45f, -2), new Vector2 (0.4f, 0.08f), null, frame.transform);
			return frame;
		});
		Prefab (path + "ChildInfo", () => {
			GameObject info = Obj ("ChildInfo", Vector3.zero);
			Quad ("ChildImage", Vector3.zero, new Vector2 (100, 100), null, info.transform);
			// The name sits 60 below the image's centre, 10 units under the bottom edge of its
			// 100-unit image.
			Obj ("ChildName", new Vector3 (0, -60, 0), info.transform).AddComponent<TextMesh> ();
			return info;
		});
		Prefab (SHW_DS_Constants._newColorObjPath, () => {
			GameObject button = Quad ("ColorButton", Vector3.zero, new Vector2 (60, 60));
			button.AddComponent<BoxCollider> ();
			// The tag tells colour buttons apart from the DS_Interface tool buttons.
			button.tag = "DS_Color_Button";
			return button;
		});
	}
}
