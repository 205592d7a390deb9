// The Halloween catching game's character, as its scene holds it: Icky with its Animator, its
// letter label, its pot particle and its face. A tap runs it towards the tapped x.
using UnityEngine;
using static SceneKit;

public static class IckyHalloweenScene
{
	[Scene ("IckyHalloween")]
	static void Build ()
	{
		MainCamera (new Vector3 (0, 0, -10), 5f);
		GameObject icky = SpriteObj ("Icky", new Vector3 (0, -3, 0), Sprite ("IckyHalloween/Icky", 200, 200));
		icky.AddComponent<Animator> ();
		IckyHalloween script = icky.AddComponent<IckyHalloween> ();
		script.Label = Obj ("Label", new Vector3 (0, 1.5f, 0), icky.transform);
		script.Label.AddComponent<TextMesh> ().text = "A";
		script.potParticle = Obj ("PotParticle", new Vector3 (0.5f, 0, 0), icky.transform);
		script.ollyFace = Obj ("Face", new Vector3 (0, 0.5f, 0), icky.transform);
		script.ollyFace.AddComponent<Animator> ();
	}
}
