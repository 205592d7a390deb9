// The Tracing Lines scene as its scene file holds it: the camera, the shape's art (tracingObj) under
// the canvas the child paints (tracedObj), the start marker (nickNack) and the star, Olley with his
// animations and a child collider, the bubbles layer, and the game with its data; and what it loads.
using UnityEngine;
using static SceneKit;

public static class TracingLinesScene
{
	[Scene ("TracingLines")]
	static void Build ()
	{
		const string root = "CWTracingLines/";
		Texture (root + "Sprites/emtpyTracing", 512, 512);
		Texture (root + "Sprites/StraightLine", 512, 384);
		Texture (root + "Sprites/CurvedLine", 512, 384);
		Clip (root + "Sounds/Monster_bgmusic_01", 60f);
		foreach (string name in new[] { "HatSpin", "BowAdjust", "NickNackTap", "TracingComplete", "ShapeLoad", "BubbleTrain", "Wrong", "Idle_Straight", "Idle_Curved" })
			Clip (root + "Sounds/CWTL_" + name, 1f);

		Prefab (root + "Prefabs/CWTLRing", () => Quad ("CWTLRing", new Vector3 (0, 0, -150), new Vector2 (300, 300), Texture (root + "Sprites/Ring", 300, 300)));
		foreach (string colour in new[] { "Yellow", "Blue", "DarkBlue", "Green", "Pink" })
			Prefab (root + "Prefabs/Bubble" + colour, () => Quad ("Bubble" + colour, Vector3.zero, new Vector2 (40, 40), Texture (root + "Sprites/Bubble" + colour, 40, 40)));

		// The camera shows the data's 1024x768 points around the centre.
		MainCamera (new Vector3 (0, 0, -500), 384);

		GameObject tracingObj = Quad ("tracingObj", new Vector3 (0, -67, 0), new Vector2 (1024, 768));
		// The 512x512 canvas covers 1024x1024 world units, as the game maps touches onto it.
		GameObject tracedObj = Quad ("tracedObj", new Vector3 (0, 0, -20), new Vector2 (1024, 1024));
		GameObject nickNack = Quad ("nickNack", new Vector3 (0, 0, -200), new Vector2 (91, 91), Texture (root + "Sprites/NickNack", 91, 91));
		nickNack.AddComponent<BoxCollider> ();
		GameObject star = Quad ("star", new Vector3 (0, 0, -190), new Vector2 (113, 111), Texture (root + "Sprites/Star", 113, 111));
		star.AddComponent<BoxCollider> ();

		Texture idle = Texture (root + "Sprites/OlleyIdle", 200, 300);
		GameObject olleyModel = Quad ("olleyModel", new Vector3 (-450, -250, -50), new Vector2 (200, 300), idle);
		Animation animation = olleyModel.AddComponent<Animation> ();
		animation.AddClip (new AnimationClip { name = "OlleyHat", length = 1.5f }, "OlleyHat");
		animation.AddClip (new AnimationClip { name = "OlleyBow", length = 1f }, "OlleyBow");
		animation.AddClip (new AnimationClip { name = "OlleyBlink", length = 0.3f }, "OlleyBlink");
		animation.AddClip (new AnimationClip { name = "OlleyNo", length = 1f }, "OlleyNo");
		CWOlley olley = olleyModel.AddComponent<CWOlley> ();
		olley.idleFrame = idle;
		olley.teethFrame = Texture (root + "Sprites/OlleyTeeth", 200, 300);
		Obj ("OlleyBody", Vector3.zero, olleyModel.transform).AddComponent<BoxCollider> ();

		CWTracingLinesGame game = Obj ("CWTracingLinesGame", Vector3.zero).AddComponent<CWTracingLinesGame> ();
		game.tracedObj = tracedObj;
		game.tracingObj = tracingObj;
		game.nickNack = nickNack;
		game.star = star;
		game.olleyModel = olleyModel;
		game.bubblesLayer = Obj ("bubblesLayer", Vector3.zero);
		game.gameDataAsset = Resources.Load (CWTLConstants.DATA_FILE) as TextAsset;
	}
}
