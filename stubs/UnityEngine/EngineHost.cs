// Stand-in for the engine (UnityEngine): the player loop that the Player drives. It holds the
// scene, sends the script messages, runs Invoke, coroutines and deferred Destroy, loads scenes
// through the Player's builder and prints each outward effect as one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		/// <summary>
		/// Every frame here advances game time by exactly 1/30 s, so 90 frames always make
		/// Time.time 3.0. Unity's frame time follows the real frame rate instead.
		/// </summary>
		public const float FrameTime = 1f / 30f;

		static List<GameObject> scene = new List<GameObject> ();
		static HashSet<Object> keepOnLoad = new HashSet<Object> ();
		static List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>> ();
		static List<Invocation> invokes = new List<Invocation> ();
		static List<Coroutine> coroutines = new List<Coroutine> ();
		static HashSet<Behaviour> started = new HashSet<Behaviour> ();
		static HashSet<Behaviour> awoken = new HashSet<Behaviour> ();
		static List<Component> loading;
		static string pendingLevel;

		/// <summary>True while the Player builds prefabs: objects made then are assets, outside the scene.</summary>
		public static bool BuildingAssets;
		/// <summary>The Player's scene builder, called by Application.LoadLevel at the end of the frame.</summary>
		public static Func<string, bool> SceneBuilder;
		/// <summary>Scene names in build order, for LoadLevel by index.</summary>
		public static List<string> SceneNames = new List<string> ();
		/// <summary>Where each outward effect goes, one line each.</summary>
		public static Action<string> Output = Console.WriteLine;
		/// <summary>Each outward effect and script exception of the run.</summary>
		public static readonly List<string> Effects = new List<string> ();
		/// <summary>Called at the start of each frame, before the scripts (the touch recogniser hooks in here).</summary>
		public static event Action BeforeFrame;

		public static void Effect (string line)
		{
			Effects.Add (line);
			if (Output != null) Output (line);
		}

		/// <summary>Clears the scene, the time and the assets for a new run.</summary>
		public static void Reset ()
		{
			// The old run's objects are gone: they equal null from now on.
			foreach (GameObject g in scene) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
			scene.Clear (); keepOnLoad.Clear (); pendingDestroy.Clear (); invokes.Clear (); coroutines.Clear ();
			started.Clear (); awoken.Clear (); Effects.Clear (); loading = null; pendingLevel = null;
			Resources.registry.Clear ();
			Time.Reset ();
			Input.Reset ();
			PlayerPrefs.Reload ();
			Application.loadedLevelName = null;
		}

		internal static void Register (GameObject go) { if (!go.isAsset) scene.Add (go); }
		public static IEnumerable<GameObject> SceneObjects () { return scene.Where (g => !g.destroyed).ToList (); }

		public static Type FindType (string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies ()) {
				Type t = a.GetType (name) ?? a.GetType ("UnityEngine." + name);
				if (t != null) return t;
			}
			return null;
		}

		internal static IEnumerable<Object> FindObjects (Type type)
		{
			foreach (GameObject g in SceneObjects ()) {
				if (!g.activeInHierarchy) continue;
				if (type.IsInstanceOfType (g)) yield return g;
				foreach (Component c in g.components.ToList ())
					if (!c.destroyed && type.IsInstanceOfType (c)) yield return c;
			}
		}

		internal static GameObject Find (string name)
		{
			string[] parts = name.TrimStart ('/').Split ('/');
			foreach (GameObject g in SceneObjects ()) {
				if (!g.activeInHierarchy || g.name != parts [0]) continue;
				if (name.StartsWith ("/") && g.transform.parent != null) continue;
				Transform t = parts.Length == 1 ? g.transform : g.transform.Find (string.Join ("/", parts.Skip (1)));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}

		// ---- loading, waking and enabling

		/// <summary>Starts building a scene: Awake and OnEnable wait until EndLoad, when the Inspector values are set.</summary>
		public static void BeginLoad () { loading = new List<Component> (); }
		public static void EndLoad ()
		{
			List<Component> list = loading;
			loading = null;
			if (list == null) return;
			foreach (Component c in list) if (!c.destroyed && c.owner.activeInHierarchy) AwakeComponent (c);
			foreach (Component c in list) if (!c.destroyed && c.owner.activeInHierarchy) EnableComponent (c);
		}

		internal static void Added (Component c)
		{
			if (c.owner.isAsset) return;
			if (loading != null) { loading.Add (c); return; }
			if (!c.owner.activeInHierarchy) return;
			AwakeComponent (c);
			EnableComponent (c);
		}

		static void AwakeComponent (Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || awoken.Contains (b)) return;
			awoken.Add (b);
			if (b is MonoBehaviour) Call (b, "Awake", null);
		}
		static void EnableComponent (Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || !b.enabled || b.destroyed) return;
			if (b is MonoBehaviour) Call (b, "OnEnable", null);
			else if (b is AudioSource) ((AudioSource)b).Awake ();
		}

		internal static void Activated (GameObject go, List<Behaviour> wasActive)
		{
			if (go.isAsset || go.destroyed) return;
			List<Behaviour> now = go.ActiveBehaviours ();
			foreach (Behaviour b in now) if (!wasActive.Contains (b)) AwakeComponent (b);
			foreach (Behaviour b in now) if (!wasActive.Contains (b)) EnableComponent (b);
		}
		internal static void Deactivated (List<Behaviour> before)
		{
			foreach (Behaviour b in before) {
				if (b.isActiveAndEnabled) continue;
				if (b is MonoBehaviour) {
					StopCoroutines ((MonoBehaviour)b, c => true);
					Call (b, "OnDisable", null);
				} else if (b is AudioSource) ((AudioSource)b).Stop ();
			}
		}
		internal static void EnabledChanged (Behaviour b, bool value)
		{
			if (value) { AwakeComponent (b); EnableComponent (b); }
			else if (b is MonoBehaviour) Call (b, "OnDisable", null);
		}

		/// <summary>Sends Awake and OnEnable to a copy made with Instantiate.</summary>
		internal static void Wake (Object copy)
		{
			GameObject go = copy as GameObject ?? (copy is Component ? ((Component)copy).gameObject : null);
			if (go == null || go.isAsset) return;
			List<Behaviour> list = go.ActiveBehaviours ();
			foreach (Behaviour b in list) AwakeComponent (b);
			foreach (Behaviour b in list) EnableComponent (b);
		}

		// ---- messages

		static Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo> ();
		static MethodInfo FindMethod (Type t, string name, bool withArg)
		{
			string key = t.FullName + ":" + name + ":" + withArg;
			MethodInfo m;
			if (methodCache.TryGetValue (key, out m)) return m;
			for (Type k = t; k != null && m == null; k = k.BaseType) {
				MethodInfo[] all = k.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where (x => x.Name == name && x.GetParameters ().Length <= 1).ToArray ();
				m = all.FirstOrDefault (x => x.GetParameters ().Length == (withArg ? 1 : 0)) ?? all.FirstOrDefault ();
			}
			methodCache [key] = m;
			return m;
		}

		static object Convert (object value, Type to)
		{
			if (value == null || to.IsInstanceOfType (value)) return value;
			try { return System.Convert.ChangeType (value, to, System.Globalization.CultureInfo.InvariantCulture); } catch { return value; }
		}

		/// <summary>Calls a script method by name, private ones too; a method that returns IEnumerator runs as a coroutine.</summary>
		internal static bool Call (Component target, string name, object arg, bool hasArg = false)
		{
			MethodInfo m = FindMethod (target.GetType (), name, hasArg || arg != null);
			if (m == null) return false;
			object result = null;
			try {
				ParameterInfo[] ps = m.GetParameters ();
				result = m.Invoke (target, ps.Length == 0 ? null : new object[] { Convert (arg, ps [0].ParameterType) });
			} catch (TargetInvocationException e) {
				Report (e.InnerException, target, name);
			} catch (ArgumentException e) {
				Report (e, target, name);
			}
			if (result is IEnumerator && target is MonoBehaviour) StartCoroutine ((MonoBehaviour)target, (IEnumerator)result, name);
			return true;
		}

		static void Report (Exception e, Component target, string name)
		{
			string line = "exception in " + target.GetType ().Name + "." + name + ": " + e.GetType ().Name + ": " + e.Message;
			Effects.Add (line);
			Console.Error.WriteLine (line + "\n" + e.StackTrace);
		}

		internal static bool Send (GameObject go, string name, object arg, bool hasArg)
		{
			if (go == null || go.destroyed || !go.activeInHierarchy) return false;
			bool any = false;
			foreach (Component c in go.components.ToList ())
				if (c is MonoBehaviour && !c.destroyed) any |= Call (c, name, arg, arg != null);
			return any;
		}

		internal static IEnumerator CallForRoutine (MonoBehaviour target, string name, object arg)
		{
			MethodInfo m = FindMethod (target.GetType (), name, arg != null);
			if (m == null) { Debug.LogError ("Coroutine '" + name + "' couldn't be started!"); return null; }
			ParameterInfo[] ps = m.GetParameters ();
			try {
				return m.Invoke (target, ps.Length == 0 ? null : new object[] { Convert (arg, ps [0].ParameterType) }) as IEnumerator;
			} catch (TargetInvocationException e) { Report (e.InnerException, target, name); return null; }
		}

		// ---- Invoke

		class Invocation { public MonoBehaviour target; public string method; public float due; public float repeat; }

		internal static void AddInvoke (MonoBehaviour target, string method, float time, float repeat)
		{
			invokes.Add (new Invocation { target = target, method = method, due = Time.time + Math.Max (time, 0f), repeat = repeat });
		}
		internal static void CancelInvoke (MonoBehaviour target, string method)
		{
			invokes.RemoveAll (i => i.target == (object)target && (method == null || i.method == method));
		}
		internal static bool IsInvoking (MonoBehaviour target, string method)
		{
			return invokes.Any (i => i.target == (object)target && (method == null || i.method == method));
		}

		// ---- coroutines

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine { routine = routine, owner = owner, methodName = name };
			coroutines.Add (c);
			Step (c);
			return c;
		}

		internal static void StopCoroutines (MonoBehaviour owner, Func<Coroutine, bool> which)
		{
			foreach (Coroutine c in coroutines.Where (c => c.owner == (object)owner && which (c)).ToList ()) { c.done = true; coroutines.Remove (c); }
		}

		static void Step (Coroutine c)
		{
			bool more;
			try {
				more = c.routine.MoveNext ();
			} catch (Exception e) {
				Report (e, c.owner, c.methodName ?? "coroutine");
				more = false;
			}
			if (!more) { c.done = true; coroutines.Remove (c); return; }
			object w = c.routine.Current;
			c.waitingOn = w;
			c.resumeFrame = Time.frameCount + 1;
			if (w is WaitForSeconds) c.resumeTime = Time.time + ((WaitForSeconds)w).seconds;
		}

		static bool Ready (Coroutine c, bool endOfFrame)
		{
			object w = c.waitingOn;
			if (w is WaitForEndOfFrame) return endOfFrame;
			if (endOfFrame) return false;
			if (w is WaitForSeconds) return Time.time >= c.resumeTime - 1e-5f;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (w is WWW) return ((WWW)w).Wait ();
			return Time.frameCount >= c.resumeFrame;
		}

		static void RunCoroutines (bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToList ()) {
				if (c.done) continue;
				if (c.owner == null || c.owner.gameObject == null || !c.owner.gameObject.activeInHierarchy) {
					if (c.owner == null || c.owner.destroyed) { c.done = true; coroutines.Remove (c); }
					continue;
				}
				if (Ready (c, endOfFrame)) Step (c);
			}
		}

		// ---- destroy

		internal static void KeepOnLoad (Object o)
		{
			GameObject go = o as GameObject ?? (o is Component ? ((Component)o).gameObject : null);
			if (go != null) keepOnLoad.Add (go.transform.root.gameObject);
		}

		internal static void ScheduleDestroy (Object obj, float t)
		{
			if ((object)obj == null) return;
			pendingDestroy.Add (new KeyValuePair<Object, float> (obj, Time.time + t));
		}

		public static void DestroyNow (Object obj)
		{
			if ((object)obj == null || obj.destroyed) return;
			if (obj is GameObject) {
				GameObject go = (GameObject)obj;
				if (go.transform.parent != null && !go.transform.parent.destroyed) go.transform.parent.children.Remove (go.transform);
				foreach (Transform t in go.transform.SelfAndDescendants ().Reverse ().ToList ()) {
					GameObject g = t.gameObject;
					foreach (Component c in g.components.ToList ()) DestroyComponent (c, g.activeInHierarchy);
					g.destroyed = true;
					scene.Remove (g);
				}
			} else if (obj is Component) {
				Component c = (Component)obj;
				// Destroying a Transform here removes its whole GameObject. Unity refuses to
				// destroy a Transform component, logs an error and leaves the object in place.
				if (c is Transform) { DestroyNow (c.gameObject); return; }
				DestroyComponent (c, c.owner != null && c.owner.activeInHierarchy);
				if (c.owner != null) c.owner.components.Remove (c);
			} else {
				obj.destroyed = true;
			}
		}

		static void DestroyComponent (Component c, bool active)
		{
			if (c.destroyed) return;
			MonoBehaviour m = c as MonoBehaviour;
			if (m != null && !c.owner.isAsset) {
				if (active && m.enabled) Call (m, "OnDisable", null);
				if (awoken.Contains (m)) Call (m, "OnDestroy", null);
				CancelInvoke (m, null);
				StopCoroutines (m, x => true);
			}
			if (c is AudioSource) ((AudioSource)c).playing = false;
			c.destroyed = true;
			if (c is Behaviour) { started.Remove ((Behaviour)c); awoken.Remove ((Behaviour)c); }
		}

		// ---- Instantiate

		internal static Object Clone (Object original, Transform parent, bool wake = true)
		{
			if ((object)original == null) throw new ArgumentException ("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (source == null) {
				Object asset = original.CopyAsset ();
				asset.name = original.name + "(Clone)";
				return asset;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			bool assets = BuildingAssets;
			BuildingAssets = false;
			GameObject copy = CopyHierarchy (source, map);
			BuildingAssets = assets;
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.ToList ())
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields ((Component)pair.Key, (Component)pair.Value, map);
			if (wake) Wake (copy);
			return original is GameObject ? (Object)copy : map [original];
		}

		static GameObject CopyHierarchy (GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject (source.name);
			copy.tag = source.tag; copy.layer = source.layer; copy.selfActive = source.selfActive;
			Transform t = copy.transform, s = source.transform;
			t.lp = s.lp; t.lr = s.lr; t.ls = s.ls;
			map [source] = copy; map [s] = t;
			foreach (Component c in source.components) {
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance (c.GetType (), true);
				n.owner = copy;
				copy.components.Add (n);
				map [c] = n;
			}
			foreach (Transform child in s.children) {
				GameObject cc = CopyHierarchy (child.gameObject, map);
				cc.transform.SetParent (t, false);
			}
			return copy;
		}

		static bool EngineType (Type t) { return t.Assembly == typeof (EngineHost).Assembly; }

		// Engine components copy all their state; scripts copy what the Inspector would save.
		static void CopyFields (Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type k = from.GetType (); k != typeof (Component) && k != null; k = k.BaseType) {
				foreach (FieldInfo f in k.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly || f.IsLiteral) continue;
					if (!EngineType (k) && !(f.IsPublic || f.IsDefined (typeof (SerializeField), false))) continue;
					if (!EngineType (k) && (f.IsNotSerialized || !Serializable (f.FieldType))) continue;
					if (f.DeclaringType == typeof (Behaviour) && f.Name == "isEnabled") { f.SetValue (to, f.GetValue (from)); continue; }
					f.SetValue (to, Remap (f.GetValue (from), map, EngineType (k)));
				}
			}
		}

		static bool Serializable (Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof (string) || typeof (Object).IsAssignableFrom (t)) return true;
			if (t.IsArray) return Serializable (t.GetElementType ());
			if (t.IsGenericType && t.GetGenericTypeDefinition () == typeof (List<>)) return Serializable (t.GetGenericArguments () [0]);
			if (t.IsValueType) return t.Namespace == "UnityEngine" || t.IsSerializable;
			return t.IsSerializable && !typeof (IEnumerable).IsAssignableFrom (t) && !typeof (Delegate).IsAssignableFrom (t);
		}

		static object Remap (object value, Dictionary<Object, Object> map, bool engine)
		{
			if (value is Object) { Object mapped; return map.TryGetValue ((Object)value, out mapped) ? mapped : value; }
			if (value is Array) {
				Array a = (Array)((Array)value).Clone ();
				for (int i = 0; i < a.Length; i++) a.SetValue (Remap (a.GetValue (i), map, engine), i);
				return a;
			}
			if (value is IList && value.GetType ().IsGenericType) {
				IList l = (IList)Activator.CreateInstance (value.GetType ());
				foreach (object o in (IList)value) l.Add (Remap (o, map, engine));
				return l;
			}
			if (value is Material [] || value is Color[]) return ((Array)value).Clone ();
			return value;
		}

		// ---- the frame

		/// <summary>Runs one frame of 1/30 s: input, Start, FixedUpdate, 2D triggers, Update, Invoke, coroutines, LateUpdate, end of frame.</summary>
		public static void Frame ()
		{
			Time.Advance (FrameTime);
			if (BeforeFrame != null) BeforeFrame ();
			List<Behaviour> live = LiveBehaviours ();
			foreach (Behaviour b in live)
				if (!started.Contains (b) && b.isActiveAndEnabled && !b.destroyed) { started.Add (b); if (b is MonoBehaviour) Call (b, "Start", null); }
			// FixedUpdate runs exactly once per frame here, just before Update, so 30 frames give
			// 30 FixedUpdate calls. Unity runs it on its own fixed step, which can be zero or
			// several times in one frame.
			Broadcast ("FixedUpdate");
			Physics2D.CheckTriggers ();
			Broadcast ("Update");
			foreach (Invocation i in invokes.ToList ()) {
				if (!invokes.Contains (i) || Time.time < i.due - 1e-5f) continue;
				if (i.target == null) { invokes.Remove (i); continue; }
				if (i.repeat > 0) i.due += i.repeat; else invokes.Remove (i);
				if (!Call (i.target, i.method, null)) Debug.LogError ("Trying to Invoke method: " + i.target.GetType ().Name + "." + i.method + " couldn't be called.");
			}
			RunCoroutines (false);
			Broadcast ("LateUpdate");
			RunCoroutines (true);
			EndOfFrame ();
			Input.EndFrame ();
		}

		public static void RunFor (float seconds)
		{
			int frames = (int)Math.Round (seconds / FrameTime);
			for (int i = 0; i < frames; i++) Frame ();
		}

		static List<Behaviour> LiveBehaviours ()
		{
			List<Behaviour> list = new List<Behaviour> ();
			foreach (GameObject g in scene.ToList ())
				if (!g.destroyed && g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is Behaviour) list.Add ((Behaviour)c);
			return list;
		}

		static void Broadcast (string message)
		{
			foreach (Behaviour b in LiveBehaviours ())
				if (b is MonoBehaviour && started.Contains (b) && b.isActiveAndEnabled && !b.destroyed) Call (b, message, null);
		}

		static void EndOfFrame ()
		{
			foreach (KeyValuePair<Object, float> p in pendingDestroy.ToList ()) {
				if (p.Value > Time.time + 1e-5f) continue;
				pendingDestroy.Remove (p);
				DestroyNow (p.Key);
			}
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				LoadNow (level);
			}
		}

		internal static void RequestLevel (string name) { pendingLevel = name; }

		/// <summary>Destroys the scene but what DontDestroyOnLoad kept, builds the named scene and sends OnLevelWasLoaded.</summary>
		public static void LoadNow (string name)
		{
			foreach (GameObject g in SceneObjects ().Where (g => g.transform.parent == null && !keepOnLoad.Contains (g)).ToList ())
				DestroyNow (g);
			invokes.RemoveAll (i => i.target == null);
			Application.loadedLevelName = name;
			Time.LevelLoaded ();
			Effect ("scene loaded: " + name);
			BeginLoad ();
			bool built = SceneBuilder != null && SceneBuilder (name);
			EndLoad ();
			if (!built) Effect ("no scene named " + name);
			int index = SceneNames.IndexOf (name);
			foreach (GameObject g in SceneObjects ().ToList ()) Send (g, "OnLevelWasLoaded", index, true);
		}

		/// <summary>Sends OnApplicationPause to every script, as the engine does when the app goes to or leaves the background.</summary>
		public static void Pause (bool paused)
		{
			foreach (GameObject g in SceneObjects ().ToList ()) Send (g, "OnApplicationPause", paused, true);
		}
	}
}
