// A fish of the matching-quantities game, as its scene holds it: an object with FishesMovement
// whose fish is added as the game adds it; the sheet's art is a blank placeholder.
using UnityEngine;
using static SceneKit;

public static class FishesScene
{
	[Scene ("Fishes")]
	static void Build ()
	{
		MainCamera (new Vector3 (0, 0, -10), 400f);
		Texture ("JWMatchingQuantities/Sprites/AllFishes", 900, 80);
		Obj ("Fish", new Vector3 (0, 0, 0)).AddComponent<FishesMovement> ().addFish ();
	}
}
