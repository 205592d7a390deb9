using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sprite helpers in the style of Cocos2d. A sprite is a quad the size of its texture or frame in
/// world units (one unit a pixel of the 1280x800 design screen), with a BoxCollider of that size
/// when the caller asks for one. Frames come from CCSpriteFrameCache.
/// </summary>
public static class Cocos2DExtensions
{
	public const float DesignWidth = 1280f;
	public const float DesignHeight = 800f;

	public static GameObject CreateSpriteWithTexture2D(this GameObject sprite, string name, Texture2D texture, bool addCollider, bool transparent)
	{
		sprite = CreateSpriteWithSize(sprite, name, texture.width, texture.height, addCollider);
		if (!transparent)
			sprite.SetShader("Unlit/Texture");
		sprite.renderer.material.mainTexture = texture;
		return sprite;
	}

	public static GameObject CreateSpriteWithSize(this GameObject sprite, string name, float width, float height, bool addCollider)
	{
		sprite = new GameObject(name);
		sprite.AddComponent<MeshFilter>();
		sprite.AddComponent<MeshRenderer>().material = new Material(Shader.Find("Unlit/Transparent"));
		SetSize(sprite, width, height);
		if (addCollider)
			sprite.AddComponent<BoxCollider>().size = new Vector3(width, height, 1);
		return sprite;
	}

	public static GameObject CreateSpriteWithFrameName(this GameObject sprite, string name, string frameName, string sheetFile, bool addCollider)
	{
		CCSpriteFrameCache.sharedSpriteFrameCache.addSpriteFramesWithFile(sheetFile);
		CCSpriteFrameCache.Frame frame = CCSpriteFrameCache.sharedSpriteFrameCache.spriteFrameByName(frameName);
		sprite = CreateSpriteWithSize(sprite, name, frame.rect.width, frame.rect.height, addCollider);
		SetSpriteFrameWithName(sprite, frameName);
		return sprite;
	}

	/// <summary>Shows a frame of a loaded sheet; with resize the quad takes the frame's size.</summary>
	public static void SetSpriteFrameWithName(this GameObject sprite, string frameName, bool resize = false)
	{
		CCSpriteFrameCache.Frame frame = CCSpriteFrameCache.sharedSpriteFrameCache.spriteFrameByName(frameName);
		if (frame == null)
		{
			Debug.LogError("No sprite frame " + frameName);
			return;
		}
		Material material = sprite.renderer.material;
		material.mainTexture = frame.texture;
		float textureWidth = frame.texture == null ? frame.rect.width : frame.texture.width;
		float textureHeight = frame.texture == null ? frame.rect.height : frame.texture.height;
		// Frame rects count from the sheet's top left; texture coordinates from its bottom left.
		material.mainTextureOffset = new Vector2(frame.rect.x / textureWidth, 1 - (frame.rect.y + frame.rect.height) / textureHeight);
		material.mainTextureScale = new Vector2(frame.rect.width / textureWidth, frame.rect.height / textureHeight);
		if (resize)
			SetSize(sprite, frame.rect.width, frame.rect.height);
	}

	public static void AnimateWithFrames(GameObject sprite, List<string> frameNames, float fps, bool restoreOriginalFrame, int repeatCount, System.Action onComplete)
	{
		FrameAnimation animation = sprite.GetComponent<FrameAnimation>();
		if (animation == null)
			animation = sprite.AddComponent<FrameAnimation>();
		animation.frameNames = frameNames;
		animation.fps = fps;
		animation.restoreOriginalFrame = restoreOriginalFrame;
		animation.repeatCount = repeatCount;
		animation.onComplete = onComplete;
		animation.startTime = Time.time;
		animation.originalTexture = sprite.renderer.material.mainTexture;
		animation.originalOffset = sprite.renderer.material.mainTextureOffset;
		animation.originalScale = sprite.renderer.material.mainTextureScale;
		animation.enabled = true;
	}

	public static void SetShader(this GameObject sprite, string shaderName)
	{
		sprite.renderer.material.shader = Shader.Find(shaderName);
	}

	public static void SetOpacity(this GameObject sprite, float opacity)
	{
		Color color = sprite.renderer.material.color;
		color.a = opacity;
		sprite.renderer.material.color = color;
	}

	/// <summary>A point of the design screen (origin bottom left) in world units around its centre.</summary>
	public static Vector3 Cocos2dToUnity(this Vector3 point)
	{
		return new Vector3(point.x - DesignWidth / 2f, point.y - DesignHeight / 2f, point.z);
	}

	static void SetSize(GameObject sprite, float width, float height)
	{
		Mesh mesh = Mesh.Quad();
		Vector3[] vertices = mesh.vertices;
		for (int i = 0; i < vertices.Length; i++)
			vertices[i] = Vector3.Scale(vertices[i], new Vector3(width, height, 1));
		mesh.vertices = vertices;
		mesh.RecalculateBounds();
		MeshFilter filter = sprite.GetComponent<MeshFilter>();
		if (filter == null)
			filter = sprite.AddComponent<MeshFilter>();
		filter.mesh = mesh;
	}

	/// <summary>Steps a sprite through frames at a rate; a repeat count of -1 loops for ever.</summary>
	public class FrameAnimation : MonoBehaviour
	{
		public List<string> frameNames;
		public float fps;
		public bool restoreOriginalFrame;
		public int repeatCount;
		public System.Action onComplete;
		public float startTime;
		public Texture originalTexture;
		public Vector2 originalOffset, originalScale;
		int shownFrame = -1;

		void Update()
		{
			int step = (int)((Time.time - startTime) * fps);
			int loops = repeatCount < 1 ? 1 : repeatCount;
			if (repeatCount != -1 && step >= frameNames.Count * loops)
			{
				enabled = false;
				if (restoreOriginalFrame)
				{
					renderer.material.mainTexture = originalTexture;
					renderer.material.mainTextureOffset = originalOffset;
					renderer.material.mainTextureScale = originalScale;
				}
				if (onComplete != null)
					onComplete();
				return;
			}
			int frame = step % frameNames.Count;
			if (frame != shownFrame)
			{
				shownFrame = frame;
				gameObject.SetSpriteFrameWithName(frameNames[frame]);
			}
		}
	}
}
