// The TimberMan scene as its scene file holds it: the camera with GameController and the music,
// the player under a parent, the score and the progress bar; and the prefabs it loads.
using UnityEngine;
using static SceneKit;

public static class TimberManScene
{
	[Scene ("TimberMan")]
	static void Build ()
	{
		Sprite stump = Sprite ("Timberman/Textures/BW_Stump", 120, 120);
		Sprite ("Timberman/Textures/BW_StumpFlip", 120, 120);
		Clip ("Timberman/Sounds/Menu_Play", 1f);
		Clip ("Timberman/Sounds/timberman_chop", 0.3f);
		Clip ("Timberman/Sounds/Action_Dead", 1f);

		// A piece is a stump at x 0; WoodPiece1's branch reaches to the right of it.
		Prefab ("Timberman/Prefabs/WoodPiece", () => {
			GameObject piece = SpriteObj ("WoodPiece", Vector3.zero, stump);
			piece.AddComponent<WoodenPiece> ();
			return piece;
		});
		Prefab ("Timberman/Prefabs/WoodPiece1", () => {
			GameObject piece = SpriteObj ("WoodPiece1", Vector3.zero, stump);
			piece.AddComponent<WoodenPiece> ();
			GameObject branch = SpriteObj ("Branch", new Vector3 (1.2f, 0, 0), Sprite ("Timberman/Textures/BW_Branch", 140, 40), piece.transform);
			branch.AddComponent<BoxCollider2D> ().size = new Vector2 (1.4f, 0.4f);
			return piece;
		});
		Prefab ("Timberman/Prefabs/GameOver", () => {
			GameObject screen = Obj ("GameOver", Vector3.zero);
			GameOverScreen script = screen.AddComponent<GameOverScreen> ();
			script.currentScoreText = Obj ("CurrentScore", new Vector3 (0, 1.5f, 0), screen.transform).AddComponent<TextMesh> ();
			script.bestScoreText = Obj ("BestScore", new Vector3 (0, 0.5f, 0), screen.transform).AddComponent<TextMesh> ();
			GameObject play = Quad ("PlayBTN", new Vector3 (0, -1.5f, 0), new Vector2 (2, 1), Texture ("Timberman/Textures/PlayBTN", 200, 100), screen.transform);
			play.AddComponent<BoxCollider> ();
			return screen;
		});

		// The camera stands behind the game-over screen's z of -100.
		Camera camera = MainCamera (new Vector3 (0, 0, -150), 6.4f);
		AudioSource music = camera.gameObject.AddComponent<AudioSource> ();
		music.clip = Clip ("Timberman/Sounds/Background", 30f);
		music.loop = true;

		// The player stands by the lowest slot, where the first piece is always plain.
		GameObject parent = Obj ("PlayerParent", new Vector3 (-1.5f, -4.3f, -5));
		GameObject player = SpriteObj ("Player", Vector3.zero, Sprite ("Timberman/Textures/Player", 100, 140), parent.transform);
		player.AddComponent<Animator> ();
		BoxCollider2D body = player.AddComponent<BoxCollider2D> ();
		body.size = new Vector2 (1f, 0.6f);
		player.AddComponent<AudioSource> ().playOnAwake = false;

		GameController controller = camera.gameObject.AddComponent<GameController> ();
		controller.player = player.AddComponent<TimberPlayer> ();
		controller.currentScoreText = Obj ("Score", new Vector3 (0, 4.5f, -5)).AddComponent<TextMesh> ();
		controller.currentScoreText.text = "0";
		controller.progressBarContainer = SpriteObj ("ProgressBarContainer", new Vector3 (0, 5.5f, -5), Sprite ("Timberman/Textures/BarContainer", 300, 40));
		controller.progressBar = SpriteObj ("ProgressBar", new Vector3 (0, 5.5f, -6), Sprite ("Timberman/Textures/Bar", 300, 30));
		controller.progressBar.transform.localScale = new Vector3 (0.75f, 1, 1);
	}
}
