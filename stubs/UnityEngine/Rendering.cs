// Stand-in for the engine (UnityEngine): cameras, renderers, materials, meshes, text and
// animation state. Nothing is drawn; the state the scripts set is kept for them to read back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	public partial class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f, farClipPlane = 1000f;
		public float depth;
		public int cullingMask = -1;
		public Color backgroundColor = Color.black;
		public CameraClearFlags clearFlags = CameraClearFlags.SolidColor;
		public Rect rect = new Rect (0, 0, 1, 1);
		public RenderTexture targetTexture;

		public static Camera main {
			get {
				foreach (GameObject g in EngineHost.SceneObjects ())
					if (g.tag == "MainCamera" && g.activeInHierarchy) { Camera c = g.GetComponent<Camera> (); if (c != null && c.enabled) return c; }
				return null;
			}
		}
		public static Camera mainCamera { get { return main; } }
		/// <summary>
		/// Unlike Unity, where current is the camera now rendering and is null outside rendering
		/// callbacks, this stub always gives the main camera.
		/// </summary>
		public static Camera current { get { return main; } }
		public static Camera[] allCameras { get { return EngineHost.SceneObjects ().Where (g => g.activeInHierarchy).Select (g => g.GetComponent<Camera> ()).Where (c => c != null && c.enabled).ToArray (); } }

		public int pixelWidth { get { return (int)(Screen.width * rect.width); } }
		public int pixelHeight { get { return (int)(Screen.height * rect.height); } }
		public Rect pixelRect { get { return new Rect (rect.x * Screen.width, rect.y * Screen.height, pixelWidth, pixelHeight); } }
		/// <summary>
		/// Setting aspect is ignored here, while Unity keeps a set ratio for the projection until
		/// ResetAspect; the getter always derives it from pixel width over pixel height.
		/// </summary>
		public float aspect { get { return (float)pixelWidth / pixelHeight; } set { } }

		// Half the view's height at a distance from the camera.
		float HalfHeight (float distance) { return orthographic ? orthographicSize : distance * Mathf.Tan (fieldOfView * 0.5f * Mathf.Deg2Rad); }

		public Vector3 ViewportToWorldPoint (Vector3 v)
		{
			float hh = HalfHeight (v.z), hw = hh * aspect;
			Transform t = transform;
			return t.position + t.right * ((v.x - 0.5f) * 2f * hw) + t.up * ((v.y - 0.5f) * 2f * hh) + t.forward * v.z;
		}
		public Vector3 WorldToViewportPoint (Vector3 w)
		{
			Transform t = transform;
			Vector3 d = w - t.position;
			float z = Vector3.Dot (d, t.forward), hh = HalfHeight (z), hw = hh * aspect;
			return new Vector3 (Vector3.Dot (d, t.right) / (2f * hw) + 0.5f, Vector3.Dot (d, t.up) / (2f * hh) + 0.5f, z);
		}
		public Vector3 ScreenToViewportPoint (Vector3 s) { Rect p = pixelRect; return new Vector3 ((s.x - p.x) / p.width, (s.y - p.y) / p.height, s.z); }
		public Vector3 ViewportToScreenPoint (Vector3 v) { Rect p = pixelRect; return new Vector3 (p.x + v.x * p.width, p.y + v.y * p.height, v.z); }
		public Vector3 ScreenToWorldPoint (Vector3 s) { return ViewportToWorldPoint (ScreenToViewportPoint (s)); }
		public Vector3 WorldToScreenPoint (Vector3 w) { return ViewportToScreenPoint (WorldToViewportPoint (w)); }
		public Ray ScreenPointToRay (Vector3 s)
		{
			Vector3 near = ScreenToWorldPoint (new Vector3 (s.x, s.y, nearClipPlane));
			Vector3 dir = orthographic ? transform.forward : (near - transform.position);
			return new Ray (near, dir);
		}
		public Ray ViewportPointToRay (Vector3 v) { return ScreenPointToRay (ViewportToScreenPoint (v)); }
		public void Render () { }
	}

	public partial class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader> ();
		/// <summary>
		/// Unlike Unity, which gives null for a shader it can't find, any name here yields a
		/// shader, made once and cached so the same name returns the same object.
		/// </summary>
		public static Shader Find (string name)
		{
			Shader s;
			if (!shaders.TryGetValue (name, out s)) shaders [name] = s = new Shader { name = name };
			return s;
		}
	}

	public partial class Material : Object
	{
		public Shader shader;
		public int renderQueue = 2000;
		readonly Dictionary<string, object> properties = new Dictionary<string, object> ();
		public Material (Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }
		public Material (Material source) { shader = source.shader; name = source.name; CopyPropertiesFromMaterial (source); }
		/// <summary>
		/// The string is taken as a shader name and looked up through Find, whereas Unity treats it
		/// as shader source.
		/// </summary>
		public Material (string contents) { shader = Shader.Find (contents); }

		public Color color { get { return GetColor ("_Color"); } set { SetColor ("_Color", value); } }
		public Texture mainTexture { get { return GetTexture ("_MainTex"); } set { SetTexture ("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return Get ("_MainTex_Scale", Vector2.one); } set { properties ["_MainTex_Scale"] = value; } }
		public Vector2 mainTextureOffset { get { return Get ("_MainTex_Offset", Vector2.zero); } set { properties ["_MainTex_Offset"] = value; } }
		T Get<T> (string key, T fallback) { object v; return properties.TryGetValue (key, out v) && v is T ? (T)v : fallback; }
		/// <summary>
		/// Always true in this stub; Unity answers from the material's shader, so scripts that
		/// guard on it never skip here.
		/// </summary>
		public bool HasProperty (string name) { return true; }
		public Color GetColor (string name) { return Get (name, Color.white); }
		public void SetColor (string name, Color c) { properties [name] = c; }
		public Texture GetTexture (string name) { return Get<Texture> (name, null); }
		public void SetTexture (string name, Texture t) { properties [name] = t; }
		public float GetFloat (string name) { return Get (name, 0f); }
		public void SetFloat (string name, float f) { properties [name] = f; }
		public void SetTextureScale (string name, Vector2 s) { properties [name + "_Scale"] = s; }
		public void SetTextureOffset (string name, Vector2 o) { properties [name + "_Offset"] = o; }
		public Vector2 GetTextureOffset (string name) { return Get (name + "_Offset", Vector2.zero); }
		public void CopyPropertiesFromMaterial (Material m) { foreach (KeyValuePair<string, object> p in m.properties) properties [p.Key] = p.Value; }
		internal override Object CopyAsset ()
		{
			return new Material (this);
		}
	}

	public partial class Renderer : Component
	{
		public bool enabled = true;
		public bool castShadows, receiveShadows;
		public int sortingOrder, sortingLayerID;
		public string sortingLayerName = "Default";
		Material[] shared = new Material[0];
		bool instanced;
		public Material sharedMaterial {
			get { return shared.Length > 0 ? shared [0] : null; }
			set { if (shared.Length == 0) shared = new Material[1]; else shared = (Material[])shared.Clone (); shared [0] = value; instanced = false; }
		}
		public Material[] sharedMaterials { get { return (Material[])shared.Clone (); } set { shared = (Material[])value.Clone (); instanced = false; } }
		// As in the engine, reading material gives this renderer its own copy of the shared ones.
		public Material material {
			get { Instance (); return shared.Length > 0 ? shared [0] : null; }
			set { sharedMaterial = value; instanced = true; }
		}
		public Material[] materials {
			get { Instance (); return (Material[])shared.Clone (); }
			set { shared = (Material[])value.Clone (); instanced = true; }
		}
		void Instance ()
		{
			if (instanced) return;
			instanced = true;
			shared = shared.Select (m => m == null ? null : new Material (m) { name = m.name + " (Instance)" }).ToArray ();
		}
		/// <summary>
		/// Unity sets isVisible from whether any camera sees the renderer; here it only reflects
		/// enabled and an active hierarchy.
		/// </summary>
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public virtual Bounds bounds {
			get {
				MeshFilter f = GetComponent<MeshFilter> ();
				Bounds local = f != null && f.sharedMesh != null ? f.sharedMesh.bounds : new Bounds (Vector3.zero, new Vector3 (1, 1, 0));
				return Physics.WorldBounds (transform, local.center, local.size);
			}
		}
	}
	public partial class MeshRenderer : Renderer { }
	public partial class SkinnedMeshRenderer : Renderer { }

	public partial class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public override Bounds bounds {
			get {
				if (sprite == null) return new Bounds (transform.position, Vector3.zero);
				Bounds b = sprite.bounds;
				return Physics.WorldBounds (transform, b.center, b.size);
			}
		}
	}

	public partial class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; }
		public Bounds bounds {
			get {
				Vector2 c = new Vector2 ((rect.width / 2f - pivot.x) / pixelsPerUnit, (rect.height / 2f - pivot.y) / pixelsPerUnit);
				return new Bounds (c, new Vector3 (rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0));
			}
		}
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) { return Create (texture, rect, pivot, 100f); }
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { texture = texture, rect = rect, pivot = new Vector2 (pivot.x * rect.width, pivot.y * rect.height), pixelsPerUnit = pixelsPerUnit, name = texture == null ? "" : texture.name };
		}
	}

	public partial class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];
		public Vector2[] uv = new Vector2[0];
		public Vector2[] uv2 = new Vector2[0];
		public Vector3[] normals = new Vector3[0];
		public Color[] colors = new Color[0];
		public int subMeshCount = 1;
		Bounds meshBounds;
		bool boundsSet;
		public int vertexCount { get { return vertices.Length; } }
		public Bounds bounds {
			get { if (!boundsSet) RecalculateBounds (); return meshBounds; }
			set { meshBounds = value; boundsSet = true; }
		}
		public void RecalculateBounds ()
		{
			boundsSet = true;
			if (vertices.Length == 0) { meshBounds = new Bounds (); return; }
			Vector3 a = vertices [0], b = vertices [0];
			foreach (Vector3 v in vertices) { a = Vector3.Min (a, v); b = Vector3.Max (b, v); }
			meshBounds = new Bounds ((a + b) * 0.5f, b - a);
		}
		/// <summary>
		/// Every normal here points along Vector3.back whatever the triangles, while Unity computes
		/// normals from the triangle faces.
		/// </summary>
		public void RecalculateNormals () { normals = vertices.Select (v => Vector3.back).ToArray (); }
		public void Optimize () { }
		public void Clear () { vertices = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; colors = new Color[0]; boundsSet = false; }
		/// <summary>
		/// The submesh index is ignored, so one triangle list serves every submesh, unlike Unity.
		/// </summary>
		public void SetTriangles (int[] t, int submesh) { triangles = t; }
		public int[] GetTriangles (int submesh) { return triangles; }
		internal override Object CopyAsset ()
		{
			Mesh m = (Mesh)base.CopyAsset ();
			m.vertices = (Vector3[])vertices.Clone (); m.triangles = (int[])triangles.Clone (); m.uv = (Vector2[])uv.Clone ();
			m.colors = (Color[])colors.Clone ();
			return m;
		}
		/// <summary>The unit quad, 1 by 1 around its centre.</summary>
		public static Mesh Quad ()
		{
			Mesh m = new Mesh { name = "Quad" };
			m.vertices = new Vector3[] { new Vector3 (-0.5f, -0.5f, 0), new Vector3 (0.5f, -0.5f, 0), new Vector3 (-0.5f, 0.5f, 0), new Vector3 (0.5f, 0.5f, 0) };
			m.uv = new Vector2[] { new Vector2 (0, 0), new Vector2 (1, 0), new Vector2 (0, 1), new Vector2 (1, 1) };
			m.triangles = new int[] { 0, 3, 1, 3, 0, 2 };
			return m;
		}
	}

	public partial class MeshFilter : Component
	{
		public Mesh sharedMesh;
		bool own;
		public Mesh mesh {
			get { if (!own && sharedMesh != null) { sharedMesh = (Mesh)sharedMesh.CopyAsset (); own = true; } if (sharedMesh == null) { sharedMesh = new Mesh (); own = true; } return sharedMesh; }
			set { sharedMesh = value; own = true; }
		}
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public partial class Font : Object { }

	public partial class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
		public float characterSize = 1f;
		public float lineSpacing = 1f;
		public float offsetZ;
		public TextAnchor anchor;
		public TextAlignment alignment;
		public FontStyle fontStyle;
		public Font font;
	}

	public partial class GUIText : Behaviour { public string text = ""; public Color color = Color.white; public int fontSize; public Material material; }
	public partial class GUITexture : Behaviour { public Texture texture; public Color color = Color.white; public Rect pixelInset; }
	public partial class Light : Behaviour { public Color color = Color.white; public float intensity = 1f; public float range = 10f; }
	public partial class RenderTexture : Texture { }

	public partial class LineRenderer : Renderer
	{
		public bool useWorldSpace = true;
		public Vector3[] positions = new Vector3[0];
		public float startWidth = 1f, endWidth = 1f;
		public Color startColor = Color.white, endColor = Color.white;
		public void SetVertexCount (int count) { Array.Resize (ref positions, count); }
		public void SetPosition (int index, Vector3 position) { positions [index] = position; }
		public void SetWidth (float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors (Color start, Color end) { startColor = start; endColor = end; }
	}

	public partial class ParticleSystem : Component
	{
		public bool loop = true, playOnAwake = true, enableEmission = true;
		public float emissionRate = 10f, startLifetime = 5f, startSpeed = 5f, startSize = 1f, duration = 5f, playbackSpeed = 1f;
		public Color startColor = Color.white;
		bool playing;
		public bool isPlaying { get { return playing; } }
		public bool isStopped { get { return !playing; } }
		public void Play () { playing = true; EngineHost.Effect ("particles " + name + " play"); }
		public void Play (bool withChildren) { Play (); }
		public void Stop () { playing = false; }
		public void Stop (bool withChildren) { Stop (); }
		/// <summary>
		/// Pause is the same as Stop here, so isStopped turns true; in Unity a paused system is
		/// neither playing nor stopped.
		/// </summary>
		public void Pause () { playing = false; }
		/// <summary>
		/// Does nothing in this stub; Unity removes all live particles.
		/// </summary>
		public void Clear () { }
		public void Emit (int count) { EngineHost.Effect ("particles " + name + " emit " + count); }
	}

	// ---- animation state (no frames are drawn)

	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum AnimationBlendMode { Blend, Additive }

	public partial class RuntimeAnimatorController : Object { }

	public struct AnimatorStateInfo
	{
		internal string stateName;
		internal float elapsed;
		public float length;
		public float normalizedTime { get { return length > 0 ? elapsed / length : 1f; } }
		public bool IsName (string name) { return stateName == name || (stateName != null && stateName.EndsWith ("." + name)); }
		public int nameHash { get { return Animator.StringToHash (stateName ?? ""); } }
	}

	/// <summary>Keeps the parameters and the state the scripts set, and prints each trigger and Play.</summary>
	public partial class Animator : Behaviour
	{
		public float speed = 1f;
		public RuntimeAnimatorController runtimeAnimatorController;
		public bool applyRootMotion;
		readonly Dictionary<string, object> parameters = new Dictionary<string, object> ();
		string state = "";
		float stateStart;
		public string currentState { get { return state; } }

		/// <summary>
		/// A trigger stays set here until ResetTrigger, since nothing consumes it as a transition
		/// does in Unity.
		/// </summary>
		public void SetTrigger (string name) { parameters [name] = true; EngineHost.Effect ("animator " + gameObject.name + " trigger " + name); }
		public void ResetTrigger (string name) { parameters.Remove (name); }
		public void SetBool (string name, bool value) { parameters [name] = value; }
		public bool GetBool (string name) { object v; return parameters.TryGetValue (name, out v) && v is bool && (bool)v; }
		public void SetInteger (string name, int value) { parameters [name] = value; }
		public int GetInteger (string name) { object v; return parameters.TryGetValue (name, out v) && v is int ? (int)v : 0; }
		public void SetFloat (string name, float value) { parameters [name] = value; }
		public float GetFloat (string name) { object v; return parameters.TryGetValue (name, out v) && v is float ? (float)v : 0f; }
		public void Play (string stateName) { Play (stateName, -1, 0f); }
		public void Play (string stateName, int layer) { Play (stateName, layer, 0f); }
		public void Play (string stateName, int layer, float normalizedTime)
		{
			state = stateName; stateStart = Time.time;
			EngineHost.Effect ("animator " + gameObject.name + " play " + stateName);
		}
		/// <summary>
		/// The duration is ignored and the state switches at once, with no blend as in Unity.
		/// </summary>
		public void CrossFade (string stateName, float duration) { Play (stateName); }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layer)
		{
			// length is fixed at 1 second, so normalizedTime is just seconds since Play; Unity
			// takes the length from the state's motion.
			return new AnimatorStateInfo { stateName = state, elapsed = Time.time - stateStart, length = 1f };
		}
		public static int StringToHash (string name) { unchecked { int h = 17; foreach (char c in name) h = h * 31 + c; return h; } }
	}

	public partial class AnimationClip : Object
	{
		public float length = 1f;
		public float frameRate = 30f;
		public WrapMode wrapMode;
	}

	public partial class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1f;
		public float weight = 1f;
		public bool enabled;
		public WrapMode wrapMode;
		public AnimationBlendMode blendMode;
		public int layer;
		internal float startTime;
		public float length { get { return clip == null ? 1f : clip.length; } }
		public float time { get { return enabled ? (Time.time - startTime) * speed : 0f; } set { startTime = Time.time - value / (speed == 0 ? 1 : speed); } }
		public float normalizedTime { get { return time / length; } set { time = value * length; } }
	}

	/// <summary>Legacy animation: Play makes a clip play for its length (1 s where none is known).</summary>
	public partial class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		AnimationState State (string name)
		{
			AnimationState s;
			if (!states.TryGetValue (name, out s)) {
				AnimationClip c = clip != null && clip.name == name ? clip : null;
				states [name] = s = new AnimationState { name = name, clip = c, wrapMode = wrapMode };
			}
			return s;
		}
		public AnimationState this [string name] { get { return State (name); } }
		public void AddClip (AnimationClip c, string name) { State (name).clip = c; }
		public AnimationClip GetClip (string name) { return State (name).clip; }
		public int GetClipCount () { return states.Count; }
		public bool Play () { return clip != null && Play (clip.name); }
		public bool Play (PlayMode mode) { return Play (); }
		public bool Play (string name) { return Play (name, PlayMode.StopSameLayer); }
		public bool Play (string name, PlayMode mode)
		{
			// Every state is disabled whatever the mode or layer, whereas Unity's StopSameLayer
			// only stops states on the same layer.
			foreach (AnimationState o in states.Values) o.enabled = false;
			AnimationState s = State (name);
			s.enabled = true; s.startTime = Time.time;
			EngineHost.Effect ("animation " + gameObject.name + " play " + name);
			// Always true here; Unity returns false when no clip of that name exists.
			return true;
		}
		public void CrossFade (string name) { Play (name); }
		public void CrossFade (string name, float fade) { Play (name); }
		public void CrossFade (string name, float fade, PlayMode mode) { Play (name); }
		/// <summary>
		/// Plays at once instead of waiting for the running clip to end as Unity does, and returns
		/// the state itself rather than a queued copy.
		/// </summary>
		public AnimationState PlayQueued (string name) { Play (name); return State (name); }
		public void Stop () { foreach (AnimationState s in states.Values) s.enabled = false; }
		public void Stop (string name) { State (name).enabled = false; }
		public void Rewind () { foreach (AnimationState s in states.Values) s.startTime = Time.time; }
		public void Rewind (string name) { State (name).startTime = Time.time; }
		public void Sample () { }
		bool Running (AnimationState s)
		{
			if (!s.enabled) return false;
			WrapMode w = s.wrapMode == WrapMode.Default ? (s.clip != null ? s.clip.wrapMode : WrapMode.Default) : s.wrapMode;
			return w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever || s.time < s.length;
		}
		public bool IsPlaying (string name) { AnimationState s; return states.TryGetValue (name, out s) && Running (s); }
		public bool isPlaying { get { return states.Values.Any (Running); } }
		public IEnumerator GetEnumerator () { return states.Values.ToList ().GetEnumerator (); }
	}
}
