// The Sense of Quantity scenes: the main camera with SOQ_MainGameController, in the default
// scrolling skin (SenseOfQuantity) and in a grouping skin (SenseOfQuantityGrouping); and the prefabs,
// sprite sheets and sounds the game loads. World units are screen pixels, the origin at the centre.
using UnityEngine;
using static SceneKit;

public static class SenseOfQuantityScene
{
	[Scene ("SenseOfQuantity")]
	static void Scrolling ()
	{
		Build (SOQ_Utils.SOQ_Skins.Monsters_Scrolling);
	}

	[Scene ("SenseOfQuantityGrouping")]
	static void Grouping ()
	{
		Build (SOQ_Utils.SOQ_Skins.Monsters_NonScrolling);
	}

	static GameObject Part (string name, Vector3 position, int width, int height, Transform parent = null)
	{
		return SpriteObj (name, position, Sprite (SOQ_Utils.SPRITE_PATH + "/" + name, width, height), parent);
	}

	static void Build (SOQ_Utils.SOQ_Skins skin)
	{
		SOQ_MainGameController.skin = skin;
		string prefabs = SOQ_Utils.PREFEB_PATH + "/";
		foreach (string sheet in new string[] { "SOQCharactersSheet", "SOQBubblesAndSeaBus", "SOQNumbersAndHouse1to8" })
			Texture (SOQ_Utils.SPRITE_PATH + "/" + sheet, 1024, 1024);
		foreach (string sound in new string[] { "Halloween_theme_01", "Halloween_sfx_01_tap", "Halloween_sfx_04_right", "Monster_sfx_02_wrong",
			"counting_fish_todo_7_A", "drag_the", "word_number", "word_numbers" })
			Clip (SOQ_SoundManager.SOUND_PATH + "/" + sound, sound.StartsWith ("Halloween_theme") ? 60f : 1f);

		Prefab (prefabs + "Background", () => Part ("Background", new Vector3 (0, 0, 100), 1280, 800));
		Prefab (prefabs + "BackgroundController", () => Part ("BackgroundController", new Vector3 (0, 0, 100), 1280, 800));
		// The bubble as child 0 (with its animator, picked by its collider) and the fish holder as child 1.
		Prefab (prefabs + "Bubble", () => {
			GameObject root = Obj ("Bubble", Vector3.zero);
			GameObject bubble = Part ("Bubble", Vector3.zero, 260, 260, root.transform);
			bubble.AddComponent<Animator> ();
			bubble.AddComponent<BoxCollider> ().size = new Vector3 (260, 260, 10);
			Obj ("FishHolder", Vector3.zero, root.transform);
			return root;
		});
		for (int i = 1; i <= 3; i++) {
			string name = "Purple_Cutefish_" + i;
			Prefab (prefabs + name, () => Part (name, Vector3.zero, 60, 60));
		}
		foreach (short id in new short[] { 1, 2, 3, 4, 6, 7, 8 }) {
			string name = SOQ_Bubble.getFishName (id);
			Prefab (prefabs + name, () => Part (name, Vector3.zero, 60, 60));
		}
		for (int i = 1; i <= 10; i++) {
			string name = "number" + i;
			Clip (SOQ_SoundManager.SOUND_PATH + "/PD_number_" + i, 1f);
			Prefab (prefabs + name, () => {
				GameObject number = Obj (name, Vector3.zero);
				number.AddComponent<TextMesh> ().text = name.Substring (6);
				return number;
			});
		}
		Prefab (prefabs + "SeaBusSeat", () => {
			GameObject seat = Part ("SeaBusSeat", Vector3.zero, 64, 64);
			seat.AddComponent<BoxCollider> ().size = new Vector3 (64, 64, 10);
			seat.AddComponent<Animator> ();
			return seat;
		});
		Prefab (prefabs + "SeaBusDriver", () => {
			GameObject driver = Part ("SeaBusDriver", Vector3.zero, 100, 100);
			driver.AddComponent<BoxCollider> ().size = new Vector3 (100, 100, 10);
			driver.AddComponent<Animator> ();
			driver.AddComponent<SOQ_LiveSeaBus> ();
			return driver;
		});
		// A home waits off the right edge at the bottom, its number's parent as child 0, and a Door.
		for (int i = 2; i <= 4; i++) {
			string name = "home" + i;
			Prefab (prefabs + name, () => {
				GameObject home = Part (name, new Vector3 (1000, -250, 0), 260, 260);
				home.AddComponent<BoxCollider> ().size = new Vector3 (260, 260, 10);
				Obj ("Roof", Vector3.zero, home.transform);
				Part ("Door", new Vector3 (0, -80, -1), 80, 100, home.transform);
				return home;
			});
		}

		Camera camera = MainCamera (new Vector3 (0, 0, -1000), 400);
		camera.farClipPlane = 2000;
		camera.gameObject.AddComponent<SOQ_MainGameController> ();
	}
}
