// Helpers for the Player's scene builders: objects with components, prefabs kept out of the
// scene, and blank placeholder art and silent sounds registered under the paths scripts load.
using System;
using UnityEngine;

public static class SceneKit
{
	/// <summary>A scene object at a position, under an optional parent.</summary>
	public static GameObject Obj (string name, Vector3 position, Transform parent = null)
	{
		GameObject g = new GameObject (name);
		if (parent != null) g.transform.SetParent (parent, false);
		g.transform.localPosition = position;
		return g;
	}

	/// <summary>The main camera: orthographic, tagged MainCamera.</summary>
	public static Camera MainCamera (Vector3 position, float size)
	{
		GameObject g = Obj ("Main Camera", position);
		g.tag = "MainCamera";
		Camera c = g.AddComponent<Camera> ();
		c.orthographic = true;
		c.orthographicSize = size;
		return c;
	}

	/// <summary>A quad with a material of the given texture, scaled to a size.</summary>
	public static GameObject Quad (string name, Vector3 position, Vector2 size, Texture texture = null, Transform parent = null)
	{
		GameObject g = Obj (name, position, parent);
		g.transform.localScale = new Vector3 (size.x, size.y, 1);
		g.AddComponent<MeshFilter> ().sharedMesh = Mesh.Quad ();
		Material m = new Material (Shader.Find ("Unlit/Transparent")) { name = name };
		m.mainTexture = texture;
		g.AddComponent<MeshRenderer> ().sharedMaterial = m;
		return g;
	}

	/// <summary>A sprite object showing a placeholder sprite.</summary>
	public static GameObject SpriteObj (string name, Vector3 position, Sprite sprite, Transform parent = null)
	{
		GameObject g = Obj (name, position, parent);
		g.AddComponent<SpriteRenderer> ().sprite = sprite;
		return g;
	}

	public static T Add<T> (GameObject g, Action<T> set = null) where T : Component
	{
		T c = g.AddComponent<T> ();
		if (set != null) set (c);
		return c;
	}

	/// <summary>Builds a prefab outside the scene and registers it under its Resources path.</summary>
	public static GameObject Prefab (string path, Func<GameObject> build)
	{
		bool before = EngineHost.BuildingAssets;
		EngineHost.BuildingAssets = true;
		try {
			GameObject g = build ();
			Resources.Register (path, g);
			return g;
		} finally {
			EngineHost.BuildingAssets = before;
		}
	}

	static string Last (string path) { return path.Substring (path.LastIndexOf ('/') + 1); }

	/// <summary>A blank texture of a size, registered under its path.</summary>
	public static Texture2D Texture (string path, int width = 64, int height = 64)
	{
		Texture2D t = Texture2D.Blank (Last (path), width, height, Color.clear);
		Resources.Register (path, t);
		return t;
	}

	/// <summary>A sprite over a blank texture, registered under its path.</summary>
	public static Sprite Sprite (string path, int width = 64, int height = 64)
	{
		Texture2D t = Texture2D.Blank (Last (path), width, height, Color.clear);
		Sprite s = UnityEngine.Sprite.Create (t, new Rect (0, 0, width, height), new Vector2 (0.5f, 0.5f));
		Resources.Register (path, s);
		return s;
	}

	/// <summary>A silent clip of a length, registered under its path.</summary>
	public static AudioClip Clip (string path, float seconds = 1f)
	{
		AudioClip c = AudioClip.Silent (Last (path), seconds);
		Resources.Register (path, c);
		return c;
	}
}
