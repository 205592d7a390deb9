// The Sling King scene as its scene file holds it: the camera and the main layer with Icky's
// result sprites; and the prefabs the layer loads (the monster kinds and planes, the sling, the
// three ammo kinds, the progress bar, the result screen and the particle).
using UnityEngine;
using static SceneKit;

public static class SlingKingScene
{
	const string Prefabs = "JWSK_SlingKing/Prefabs/";

	[Scene ("SlingKing")]
	static void Build ()
	{
		// A monster is 2 by 2 units, an ammo 1 by 1 (the sprites hold 100 pixels a unit; on the screen the camera gives 40).
		foreach (string kind in new[] { "JWSK_ColorMonsterPrefab", "WhiteMonsterPrefab", "MetalMonsterPrefab", "TurtleMonsterPrefab", "FootballMonsterPrefab", "JWSK_Plane1", "JWSK_Plane2" }) {
			string name = kind;
			Prefab (Prefabs + name, () => {
				GameObject monster = SpriteObj (name, Vector3.zero, Sprite ("JWSK_SlingKing/Textures/" + name, 200, 200));
				monster.AddComponent<BoxCollider2D> ().size = new Vector2 (2, 2);
				monster.AddComponent<JWSK_Monster> ();
				return monster;
			});
		}
		Prefab (Prefabs + "JWSK_IckySlingPrefab", () => {
			GameObject sling = SpriteObj ("JWSK_IckySling", Vector3.zero, Sprite ("JWSK_SlingKing/Textures/JWSK_IckySling", 150, 250));
			sling.AddComponent<JWSK_Sling> ();
			return sling;
		});
		Prefab (Prefabs + "JW_ColorAmmo", () => Ammo ("JW_ColorAmmo").AddComponent<CircleCollider2D> ().gameObject);
		foreach (string kind in new[] { "JW_AlphabetAmmo", "JW_ShapeAmmo" }) {
			string name = kind;
			Prefab (Prefabs + name, () => {
				GameObject ammo = Ammo (name);
				ammo.AddComponent<PolygonCollider2D> ().points = new[] { new Vector2 (-0.5f, -0.5f), new Vector2 (0.5f, -0.5f), new Vector2 (0.5f, 0.5f), new Vector2 (-0.5f, 0.5f) };
				return ammo;
			});
		}
		Prefab (Prefabs + "JWSK_ProgressBarPrefab", () => {
			GameObject bar = SpriteObj ("JWSK_ProgressBar", Vector3.zero, Sprite ("JWSK_SlingKing/Textures/JWSK_ProgressBackground", 400, 40));
			GameObject fill = SpriteObj ("JWSK_ProgressFill", new Vector3 (0, 0, -0.1f), Sprite ("JWSK_SlingKing/Textures/JWSK_ProgressFill", 400, 30), bar.transform);
			fill.transform.localScale = new Vector3 (0, 1, 1);
			bar.AddComponent<JWSK_ProgressBar> ().fill = fill.transform;
			return bar;
		});
		Prefab (Prefabs + "JWSK_ResultScreenPrefab", () => {
			GameObject screen = SpriteObj ("JWSK_ResultScreen", new Vector3 (0, 0, -10), Sprite ("JWSK_SlingKing/Textures/JWSK_ResultBackground", 2000, 1400));
			JWSK_ResultScreen result = screen.AddComponent<JWSK_ResultScreen> ();
			result.icky = SpriteObj ("JWSK_ResultIcky", new Vector3 (0, 1, -0.1f), null, screen.transform).GetComponent<SpriteRenderer> ();
			result.stars = new GameObject[5];
			Sprite star = Sprite ("JWSK_SlingKing/Textures/JWSK_Star", 100, 100);
			for (int i = 0; i < 5; i++)
				result.stars [i] = SpriteObj ("JWSK_Star" + (i + 1), new Vector3 (-3 + 1.5f * i, 4, -0.1f), star, screen.transform);
			result.nextButton = Button ("JWSK_NextButton", new Vector3 (4, -5, -0.1f), screen.transform);
			result.retryButton = Button ("JWSK_RetryButton", new Vector3 (-4, -5, -0.1f), screen.transform);
			return screen;
		});
		Prefab (Prefabs + "JWSK_Particle", () => {
			GameObject particle = Obj ("JWSK_Particle", Vector3.zero);
			particle.AddComponent<ParticleSystem> ();
			return particle;
		});

		// 20 units high and 32 wide: 40 pixels a unit, the centre at pixel (640, 400).
		MainCamera (new Vector3 (0, 0, -20), 10f);
		JWSK_MainLayer layer = Obj ("JWSK_MainLayer", Vector3.zero).AddComponent<JWSK_MainLayer> ();
		layer.spriteSheet = new[] { Sprite ("JWSK_SlingKing/Textures/JWSK_IckyHappy", 300, 300), Sprite ("JWSK_SlingKing/Textures/JWSK_IckySad", 300, 300) };
	}

	static GameObject Ammo (string name)
	{
		GameObject ammo = SpriteObj (name, Vector3.zero, Sprite ("JWSK_SlingKing/Textures/" + name, 100, 100));
		ammo.AddComponent<JW_AmmoController> ();
		return ammo;
	}

	static Collider2D Button (string name, Vector3 position, Transform parent)
	{
		GameObject button = SpriteObj (name, position, Sprite ("JWSK_SlingKing/Textures/" + name, 300, 150), parent);
		BoxCollider2D box = button.AddComponent<BoxCollider2D> ();
		box.size = new Vector2 (3, 1.5f);
		return box;
	}
}
