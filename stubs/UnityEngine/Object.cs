// Stand-in for the engine (UnityEngine): objects, game objects, components and behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 4, NotEditable = 8, HideAndDontSave = 13 }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }
	public enum Space { World, Self }

	[AttributeUsage (AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage (AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public readonly Type m_Type0; public RequireComponent (Type t) { m_Type0 = t; } }
	[AttributeUsage (AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu (string m) { } }
	[AttributeUsage (AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	/// <summary>
	/// The minimum and maximum are dropped in this stub, whereas Unity's RangeAttribute keeps them
	/// in its min and max fields.
	/// </summary>
	[AttributeUsage (AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute (float a, float b) { } }
	[AttributeUsage (AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute (string t) { } }

	public partial class Object
	{
		static int nextId;
		readonly int instanceId = ++nextId;
		internal bool destroyed;
		string objectName = "";
		public HideFlags hideFlags;

		public virtual string name { get { return objectName; } set { objectName = value; } }
		public int GetInstanceID () { return instanceId; }

		// A destroyed object equals null, as in the engine.
		static bool IsNull (Object o) { return (object)o == null || o.destroyed; }
		public static bool operator == (Object a, Object b)
		{
			bool an = IsNull (a), bn = IsNull (b);
			if (an || bn) return an && bn;
			return ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !IsNull (o); }
		public override bool Equals (object o) { return o is Object ? this == (Object)o : (o == null && destroyed); }
		public override int GetHashCode () { return instanceId; }
		public override string ToString () { return name + " (" + GetType ().FullName + ")"; }

		public static void Destroy (Object obj) { Destroy (obj, 0f); }
		public static void Destroy (Object obj, float t) { EngineHost.ScheduleDestroy (obj, t); }
		public static void DestroyObject (Object obj) { Destroy (obj, 0f); }
		public static void DestroyObject (Object obj, float t) { Destroy (obj, t); }
		public static void DestroyImmediate (Object obj) { EngineHost.DestroyNow (obj); }
		/// <summary>
		/// allowDestroyingAssets is ignored in this stub, so an asset is destroyed like a scene
		/// object; Unity refuses to destroy an asset unless that argument is true.
		/// </summary>
		public static void DestroyImmediate (Object obj, bool allowDestroyingAssets) { EngineHost.DestroyNow (obj); }
		public static void DontDestroyOnLoad (Object target) { EngineHost.KeepOnLoad (target); }

		public static Object Instantiate (Object original) { return EngineHost.Clone (original, null); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = EngineHost.Clone (original, null, false);
			Transform t = copy is GameObject ? ((GameObject)copy).transform : (copy is Component ? ((Component)copy).transform : null);
			if (t != null) { t.position = position; t.rotation = rotation; }
			EngineHost.Wake (copy);
			return copy;
		}
		public static T Instantiate<T> (T original) where T : Object { return (T)Instantiate ((Object)original); }

		// Assets are copied field by field; textures and meshes override this to copy their data.
		internal virtual Object CopyAsset () { Object o = (Object)MemberwiseClone (); o.destroyed = false; return o; }

		public static Object FindObjectOfType (Type type) { return EngineHost.FindObjects (type).FirstOrDefault (); }
		public static T FindObjectOfType<T> () where T : Object { return (T)FindObjectOfType (typeof (T)); }
		public static Object[] FindObjectsOfType (Type type) { return EngineHost.FindObjects (type).ToArray (); }
		public static T[] FindObjectsOfType<T> () where T : Object { return EngineHost.FindObjects (typeof (T)).Cast<T> ().ToArray (); }
	}

	public sealed partial class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool selfActive = true;
		internal bool isAsset;
		Transform ownTransform;
		public string tag = "Untagged";
		public int layer;

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			isAsset = EngineHost.BuildingAssets;
			ownTransform = new Transform ();
			ownTransform.owner = this;
			this.components.Add (ownTransform);
			EngineHost.Register (this);
			foreach (Type t in components) AddComponent (t);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy {
			get { return selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public bool active { get { return activeInHierarchy; } set { SetActive (value); } }
		public void SetActive (bool value)
		{
			if (selfActive == value) return;
			List<Behaviour> before = value ? null : ActiveBehaviours ();
			List<Behaviour> wasActive = value ? ActiveBehaviours () : null;
			selfActive = value;
			if (value) EngineHost.Activated (this, wasActive);
			else EngineHost.Deactivated (before);
		}
		public void SetActiveRecursively (bool value)
		{
			foreach (Transform t in transform.SelfAndDescendants ()) t.gameObject.SetActive (value);
		}
		internal List<Behaviour> ActiveBehaviours ()
		{
			List<Behaviour> list = new List<Behaviour> ();
			foreach (Transform t in transform.SelfAndDescendants ())
				if (t.gameObject.activeInHierarchy)
					foreach (Component c in t.gameObject.components)
						if (c is Behaviour && ((Behaviour)c).enabled) list.Add ((Behaviour)c);
			return list;
		}
		/// <summary>
		/// An undefined tag just compares false in this stub; Unity reports an error for a tag that
		/// is not defined.
		/// </summary>
		public bool CompareTag (string t) { return tag == t; }

		public Component AddComponent (Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (GetComponent (r.m_Type0) == null) AddComponent (r.m_Type0);
			Component c = (Component)Activator.CreateInstance (type, true);
			c.owner = this;
			components.Add (c);
			EngineHost.Added (c);
			return c;
		}
		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }
		public Component AddComponent (string className) { return AddComponent (EngineHost.FindType (className)); }

		public Component GetComponent (Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType (c)) return c;
			return null;
		}
		public T GetComponent<T> () { return (T)(object)GetComponent (typeof (T)); }
		public Component GetComponent (string type) { Type t = EngineHost.FindType (type); return t == null ? null : GetComponent (t); }
		public Component[] GetComponents (Type type) { return components.Where (c => !c.destroyed && type.IsInstanceOfType (c)).ToArray (); }
		public T[] GetComponents<T> () { return GetComponents (typeof (T)).Cast<T> ().ToArray (); }
		public Component GetComponentInChildren (Type type) { return GetComponentsInChildren (type, false).FirstOrDefault (); }
		public T GetComponentInChildren<T> () { return (T)(object)GetComponentInChildren (typeof (T)); }
		public Component[] GetComponentsInChildren (Type type, bool includeInactive = false)
		{
			List<Component> list = new List<Component> ();
			foreach (Transform t in transform.SelfAndDescendants ())
				if (includeInactive || t.gameObject.activeInHierarchy)
					list.AddRange (t.gameObject.GetComponents (type));
			return list.ToArray ();
		}
		public T[] GetComponentsInChildren<T> () { return GetComponentsInChildren<T> (false); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) { return GetComponentsInChildren (typeof (T), includeInactive).Cast<T> ().ToArray (); }
		/// <summary>
		/// Inactive parents are searched too in this stub, unlike Unity, whose GetComponentInParent
		/// by default returns only components on active GameObjects.
		/// </summary>
		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent) { T c = t.gameObject.GetComponent<T> (); if (c != null) return c; }
			return default (T);
		}

		public void SendMessage (string methodName) { SendMessage (methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, object value) { SendMessage (methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, SendMessageOptions options) { SendMessage (methodName, null, options); }
		public void SendMessage (string methodName, object value, SendMessageOptions options)
		{
			if (!EngineHost.Send (this, methodName, value, true) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}
		/// <summary>
		/// options is ignored in this stub, so no error is logged when nothing receives the
		/// message; Unity logs one under RequireReceiver.
		/// </summary>
		public void BroadcastMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			foreach (Transform t in transform.SelfAndDescendants ()) EngineHost.Send (t.gameObject, methodName, value, true);
		}
		public void BroadcastMessage (string methodName, SendMessageOptions options) { BroadcastMessage (methodName, null, options); }
		/// <summary>
		/// As with BroadcastMessage, options is ignored and a missing receiver gives no error in
		/// this stub, unlike Unity under RequireReceiver.
		/// </summary>
		public void SendMessageUpwards (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			for (Transform t = transform; t != null; t = t.parent) EngineHost.Send (t.gameObject, methodName, value, true);
		}

		public static GameObject Find (string name) { return EngineHost.Find (name); }
		public static GameObject FindWithTag (string tag) { return FindGameObjectWithTag (tag); }
		public static GameObject FindGameObjectWithTag (string tag) { return FindGameObjectsWithTag (tag).FirstOrDefault (); }
		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			// An undefined tag gives an empty array in this stub; Unity throws a UnityException
			// for it.
			return EngineHost.SceneObjects ().Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
		}
		public static GameObject CreatePrimitive (PrimitiveType type)
		{
			GameObject go = new GameObject (type.ToString ());
			// Every primitive gets a quad mesh in this stub, while Unity gives each primitive type
			// its own mesh.
			go.AddComponent<MeshFilter> ().mesh = Mesh.Quad ();
			go.AddComponent<MeshRenderer> ().material = new Material (Shader.Find ("Diffuse"));
			// Capsule and Cylinder fall through to a BoxCollider in this stub; Unity gives both a
			// CapsuleCollider.
			if (type == PrimitiveType.Sphere) go.AddComponent<SphereCollider> ();
			else if (type == PrimitiveType.Quad || type == PrimitiveType.Plane) go.AddComponent<MeshCollider> ();
			else go.AddComponent<BoxCollider> ();
			return go;
		}

		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Camera camera { get { return GetComponent<Camera> (); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public Light light { get { return GetComponent<Light> (); } }
	}

	public partial class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner == null ? null : owner.transform; } }
		public override string name {
			get { return owner == null ? base.name : owner.name; }
			set { if (owner == null) base.name = value; else owner.name = value; }
		}
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public bool CompareTag (string t) { return owner.tag == t; }

		public Component GetComponent (Type type) { return owner.GetComponent (type); }
		public T GetComponent<T> () { return owner.GetComponent<T> (); }
		public Component GetComponent (string type) { return owner.GetComponent (type); }
		public Component[] GetComponents (Type type) { return owner.GetComponents (type); }
		public T[] GetComponents<T> () { return owner.GetComponents<T> (); }
		public T GetComponentInChildren<T> () { return owner.GetComponentInChildren<T> (); }
		public Component GetComponentInChildren (Type type) { return owner.GetComponentInChildren (type); }
		public T[] GetComponentsInChildren<T> () { return owner.GetComponentsInChildren<T> (); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) { return owner.GetComponentsInChildren<T> (includeInactive); }
		public Component[] GetComponentsInChildren (Type type, bool includeInactive = false) { return owner.GetComponentsInChildren (type, includeInactive); }
		public T GetComponentInParent<T> () { return owner.GetComponentInParent<T> (); }

		public void SendMessage (string methodName) { owner.SendMessage (methodName); }
		public void SendMessage (string methodName, object value) { owner.SendMessage (methodName, value); }
		public void SendMessage (string methodName, SendMessageOptions options) { owner.SendMessage (methodName, options); }
		public void SendMessage (string methodName, object value, SendMessageOptions options) { owner.SendMessage (methodName, value, options); }
		public void BroadcastMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { owner.BroadcastMessage (methodName, value, options); }
		public void SendMessageUpwards (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { owner.SendMessageUpwards (methodName, value, options); }

		public Renderer renderer { get { return owner.renderer; } }
		public AudioSource audio { get { return owner.audio; } }
		public Collider collider { get { return owner.collider; } }
		public Collider2D collider2D { get { return owner.collider2D; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Rigidbody2D rigidbody2D { get { return owner.rigidbody2D; } }
		public Animation animation { get { return owner.animation; } }
		public Camera camera { get { return owner.camera; } }
		public ParticleSystem particleSystem { get { return owner.particleSystem; } }
		public GUIText guiText { get { return owner.guiText; } }
		public GUITexture guiTexture { get { return owner.guiTexture; } }
		public Light light { get { return owner.light; } }
	}

	public partial class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				if (owner != null && owner.activeInHierarchy && !owner.isAsset) EngineHost.EnabledChanged (this, value);
			}
		}
		public bool isActiveAndEnabled { get { return isEnabled && owner != null && owner.activeInHierarchy; } }
	}

	public partial class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds (float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public partial class AsyncOperation : YieldInstruction { public bool isDone { get { return true; } } public float progress { get { return 1f; } } }
	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal string methodName;
		internal bool done;
		internal object waitingOn;
		internal float resumeTime;
		internal int resumeFrame;
	}

	public partial class MonoBehaviour : Behaviour
	{
		public bool useGUILayout = true;
		public static void print (object message) { Debug.Log (message); }

		public void Invoke (string methodName, float time) { EngineHost.AddInvoke (this, methodName, time, -1f); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { EngineHost.AddInvoke (this, methodName, time, repeatRate); }
		public void CancelInvoke () { EngineHost.CancelInvoke (this, null); }
		public void CancelInvoke (string methodName) { EngineHost.CancelInvoke (this, methodName); }
		public bool IsInvoking () { return EngineHost.IsInvoking (this, null); }
		public bool IsInvoking (string methodName) { return EngineHost.IsInvoking (this, methodName); }

		public Coroutine StartCoroutine (IEnumerator routine) { return EngineHost.StartCoroutine (this, routine, null); }
		public Coroutine StartCoroutine_Auto (IEnumerator routine) { return StartCoroutine (routine); }
		public Coroutine StartCoroutine (string methodName) { return StartCoroutine (methodName, null); }
		public Coroutine StartCoroutine (string methodName, object value)
		{
			IEnumerator routine = EngineHost.CallForRoutine (this, methodName, value);
			return routine == null ? null : EngineHost.StartCoroutine (this, routine, methodName);
		}
		public void StopCoroutine (string methodName) { EngineHost.StopCoroutines (this, c => c.methodName == methodName); }
		public void StopCoroutine (IEnumerator routine) { EngineHost.StopCoroutines (this, c => c.routine == routine); }
		public void StopCoroutine (Coroutine routine) { EngineHost.StopCoroutines (this, c => c == routine); }
		public void StopAllCoroutines () { EngineHost.StopCoroutines (this, c => true); }
	}
}
