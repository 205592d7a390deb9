// The rope of the word game, as its scene holds it: an object with LineRendererRope (and the
// Rigidbody and LineRenderer it requires) and the target the rope reaches; the two rope materials.
using UnityEngine;
using static SceneKit;

public static class RopeScene
{
	[Scene ("Rope")]
	static void Build ()
	{
		MainCamera (new Vector3 (0, 0, -10), 5f);
		Resources.Register ("WhatElseStartWith/Materials/WhatElseStartWith_RopeRed", new Material (Shader.Find ("Diffuse")) { name = "WhatElseStartWith_RopeRed", color = Color.red });
		Resources.Register ("WhatElseStartWith/Materials/WhatElseStartWith_RopeGreen", new Material (Shader.Find ("Diffuse")) { name = "WhatElseStartWith_RopeGreen", color = Color.green });
		GameObject rope = Obj ("Rope", new Vector3 (-5, 2, 0));
		LineRendererRope script = rope.AddComponent<LineRendererRope> ();
		script.lineWidth = 0.2f;
		script.target = Obj ("Target", new Vector3 (5, 2, 0)).transform;
	}
}
