// The Tracing Lowercase scene as its scene file holds it: the camera, the curtain and upper frill,
// six lights, the pink marker (PinkObloo), the drag marker (NickNack) and the star with colliders,
// Olley ("Olly", his collider on the child "Olley"), the reward picture, the letter's word, the
// canvas the child paints (tracedAlphabet) under its holder, the particles, and the game; and the
// prefabs, letters, pictures and sounds it loads.
using UnityEngine;
using static SceneKit;

/// <summary>
/// Registers what the Tracing Lowercase game loads, then builds its objects and hands each to
/// TLCGameController through its public fields.
/// </summary>
public static class TracingLowerCaseScene
{
	[Scene ("TracingLowerCase")]
	static void Build ()
	{
		// Only the scene's own sprites use this prefix; letters, rewards, sounds and prefabs come
		// from TLCConstants paths.
		const string root = "CWTracingLowerCase/";
		Texture (TLCConstants._EmptyCanvas, 512, 512);
		// Each letter image is 1024x768, matching the letter's point space that the camera shows.
		foreach (string name in new[] { "l", "t1", "t2", "h1", "h2" })
			Texture (TLCConstants._SHAPE_IMAGES + "TracingLowerCaseLetter_" + name + "_iPad-hd", 1024, 768);
		// Each reward word here also has a "word_" clip registered below, so adding a word needs
		// both entries.
		foreach (string word in new[] { "Lion", "Leaf", "Tiger", "Train", "Hat", "Horse", "Thorn", "Three", "Thumb" })
			Texture (TLCConstants._REWARD_IMAGES + word, 300, 300);
		// Sound effects are registered as 0.5-second clips and voice lines as 1-second ones.
		foreach (string name in new[] { "HatSpin", "BowAdjust", "NickNackTap", "ShapeLoad", "BubbleTrain", "CurtainUp", "Wrong", "Lights_On", "Lights", "Lights_Off", "Oobloo_pop_01" })
			Clip (TLCConstants._SOUNDS + "Tracing_SFX_" + name, 0.5f);
		foreach (string name in new[] { "Tracing_VO_tracing_building_todo_1", "Tracing_VO_Abracadabra", "Tracing_VO_Idle_Straight", "Tracing_VO_Idle_Curved", "letter_type_small", "letter_type_big",
				"letter_l", "letter_t", "letter_h", "sound_l", "sound_t", "sound_h", "sound_th", "word_Lion", "word_Leaf", "word_Tiger", "word_Train", "word_Hat", "word_Horse", "word_Thorn", "word_Three", "word_Thumb" })
			Clip (TLCConstants._SOUNDS + name, 1f);

		Prefab (TLCConstants._PREFAB + "TracingObjectsContainer", () => Obj ("TracingObjectsContainer", Vector3.zero));
		// A part's picture covers the letter's 1024x768 points, as the tracing points do.
		Prefab (TLCConstants._PREFAB + "TracingObject", () => Quad ("TracingObject", Vector3.zero, new Vector2 (1024, 768)));
		foreach (string colour in new[] { "Yellow", "Blue", "DarkBlue", "Green", "Pink" })
			Prefab (TLCConstants._PREFAB + "Bubble" + colour, () => Quad ("Bubble" + colour, Vector3.zero, new Vector2 (40, 40), Texture (root + "Sprites/Bubble" + colour, 40, 40)));

		// The camera shows the data's 1024x768 points around the centre.
		MainCamera (new Vector3 (0, 0, -500), 384);

		// The controller is made first so each object below can be stored straight into its
		// fields.
		TLCGameController game = Obj ("TLCGameController", Vector3.zero).AddComponent<TLCGameController> ();
		// At y 900 the curtain sits above the shown area; the frill and lights lie in front of it
		// at z -310 and -320, nearer the camera at -500.
		game.curtain = Quad ("curtain", new Vector3 (0, 900, -300), new Vector2 (1280, 800), Texture (root + "Sprites/Curtain", 1280, 800));
		game.upperFrill = Quad ("upperFrill", new Vector3 (0, 330, -310), new Vector2 (1280, 120), Texture (root + "Sprites/UpperFrill", 1280, 120));
		// The array length and the loop count are both 6; the lights run from x -500 (i 0) to 500
		// (i 5), 200 apart.
		game.Lights = new GameObject[6];
		for (int i = 0; i < 6; i++)
			game.Lights [i] = Quad ("Light" + (i + 1), new Vector3 (-500 + 200 * i, 300, -320), new Vector2 (40, 40), Texture (root + "Sprites/Light", 40, 40));

		// The three markers share z -200, in front of the reward picture and the canvas.
		game.pinkObloo = Quad ("PinkObloo", new Vector3 (0, 0, -200), new Vector2 (68, 68), Texture (root + "Sprites/PinkObloo", 68, 68));
		game.pinkObloo.AddComponent<BoxCollider> ();
		game.nickNack = Quad ("NickNack", new Vector3 (0, 0, -200), new Vector2 (81, 81), Texture (root + "Sprites/NickNack", 81, 81));
		game.nickNack.AddComponent<BoxCollider> ();
		game.star = Quad ("star", new Vector3 (0, 0, -200), new Vector2 (103, 101), Texture (root + "Sprites/Star", 103, 101));
		game.star.AddComponent<BoxCollider> ();

		Texture idle = Texture (root + "Sprites/OlleyIdle", 200, 300);
		game.olleyModel = Quad ("Olly", new Vector3 (-450, -250, -50), new Vector2 (200, 300), idle);
		Animation animation = game.olleyModel.AddComponent<Animation> ();
		// Every clip here is one second long, unlike the Tracing Lines scene, where each has its
		// own length.
		foreach (string clip in new[] { "OlleyHat", "OlleyBow", "OlleyBlink", "OlleyNo" })
			animation.AddClip (new AnimationClip { name = clip, length = 1f }, clip);
		CWOlley olley = game.olleyModel.AddComponent<CWOlley> ();
		olley.idleFrame = idle;
		olley.teethFrame = Texture (root + "Sprites/OlleyTeeth", 200, 300);
		// The model is named "Olly" and its collider child "Olley", so a lookup by name finds the
		// collider only under "Olley".
		Obj ("Olley", Vector3.zero, game.olleyModel.transform).AddComponent<BoxCollider> ();

		game.rewardImageShownAfterAbraCaDabra = Quad ("rewardImage", new Vector3 (0, -80, -150), new Vector2 (300, 300));
		game.rewardImageShownAfterAbraCaDabra.AddComponent<TLC_RewardImage> ();
		// The shadow is 10 units lower and at z -140, just behind the picture at -150.
		game.rewardImageShadow = Quad ("rewardImageShadow", new Vector3 (0, -90, -140), new Vector2 (300, 60), Texture (root + "Sprites/RewardShadow", 300, 60));
		// The 1x1 quad only carries the TextMesh that shows the word.
		game.alphabetLetterStandsFor = Quad ("alphabetLetterStandsFor", new Vector3 (0, -280, -150), new Vector2 (1, 1));
		game.alphabetLetterStandsFor.AddComponent<TextMesh> ();
		// No texture is given here; the square canvas hangs under its own holder at the origin.
		game.tracedAlphabet = Quad ("tracedAlphabet", new Vector3 (0, 0, -20), new Vector2 (1024, 1024), null, Obj ("tracedAlphabetHolder", Vector3.zero).transform);
		game.bubblesLayer = Obj ("bubblesLayer", Vector3.zero);
		game.tapParticleSystem = Obj ("TapParticles", new Vector3 (0, 0, -200));
		game.tapParticleSystem.AddComponent<ParticleSystem> ();
		// The magic particles sit near the reward picture's height, in front of the canvas.
		game.magicParticleSystem = Obj ("MagicParticles", new Vector3 (0, -253, -150));
		game.magicParticleSystem.AddComponent<ParticleSystem> ();
	}
}
