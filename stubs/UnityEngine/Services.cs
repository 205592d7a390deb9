// Stand-in for the engine (UnityEngine): time, input, screen, application, preferences,
// resources, random numbers and the log.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static partial class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		/// <summary>
		/// Equals deltaTime here, with no smoothing over past frames as in Unity.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		public static int frameCount { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float unscaledTime { get { return realtimeSinceStartup; } }
		static float levelStart;
		public static float timeSinceLevelLoad { get { return time - levelStart; } }
		internal static void Advance (float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			realtimeSinceStartup += dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
		}
		internal static void LevelLoaded () { levelStart = time; }
		internal static void Reset () { time = 0; deltaTime = 0; frameCount = 0; realtimeSinceStartup = 0; timeScale = 1f; levelStart = 0; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
		public int tapCount;
		public TouchPhase phase;
	}

	public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9, A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Home = 278, Menu = 319, Mouse0 = 323, Mouse1, Mouse2 }

	/// <summary>Input as the Player's touch commands set it: one finger that is also the mouse.</summary>
	public static partial class Input
	{
		public static Vector3 mousePosition { get; private set; }
		static bool held, down, up;
		static KeyCode keyDown = KeyCode.None, keyHeld = KeyCode.None, keyUp = KeyCode.None;
		static Vector2 lastPos;
		public static bool multiTouchEnabled = true;
		/// <summary>
		/// Always zero here; Unity reads the device accelerometer.
		/// </summary>
		public static Vector3 acceleration { get { return Vector3.zero; } }

		/// <summary>The Player's finger for this frame: pressed, moved to or lifted at a screen point.</summary>
		public static void SetTouch (Vector2 position, bool pressed)
		{
			if (pressed && !held) down = true;
			if (!pressed && held) up = true;
			lastPos = mousePosition;
			held = pressed;
			mousePosition = new Vector3 (position.x, position.y, 0);
		}
		public static void PressKey (KeyCode key) { keyDown = key; keyHeld = key; }
		internal static void EndFrame ()
		{
			down = false;
			if (up) { up = false; }
			lastPos = mousePosition;
			keyUp = keyHeld == keyDown ? keyDown : KeyCode.None;
			keyDown = KeyCode.None;
			keyHeld = KeyCode.None;
		}
		internal static void Reset () { held = down = up = false; keyDown = keyHeld = keyUp = KeyCode.None; mousePosition = Vector3.zero; }

		public static bool GetMouseButtonDown (int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && up; }
		/// <summary>
		/// Only button 0 is tracked, so other mouse buttons always read false, unlike Unity.
		/// </summary>
		public static bool GetMouseButton (int button) { return button == 0 && (held || down); }
		public static bool GetKeyDown (KeyCode key) { return key == keyDown && key != KeyCode.None; }
		public static bool GetKey (KeyCode key) { return key == keyHeld && key != KeyCode.None; }
		public static bool GetKeyUp (KeyCode key) { return key == keyUp && key != KeyCode.None; }
		public static bool GetKeyDown (string key) { return GetKeyDown (Parse (key)); }
		public static bool GetKey (string key) { return GetKey (Parse (key)); }
		public static bool GetKeyUp (string key) { return GetKeyUp (Parse (key)); }
		/// <summary>
		/// An unknown name gives KeyCode.None, so the string overloads return false where Unity
		/// throws; names parse as enum names, so Unity key names such as "left shift" don't match.
		/// </summary>
		static KeyCode Parse (string key) { KeyCode k; return Enum.TryParse (key, true, out k) ? k : KeyCode.None; }

		public static int touchCount { get { return held || down || up ? 1 : 0; } }
		public static Touch GetTouch (int index)
		{
			TouchPhase phase = down ? TouchPhase.Began : (up ? TouchPhase.Ended : ((Vector2)mousePosition == lastPos ? TouchPhase.Stationary : TouchPhase.Moved));
			return new Touch { fingerId = 0, position = mousePosition, deltaPosition = (Vector2)mousePosition - lastPos, deltaTime = Time.deltaTime, tapCount = 1, phase = phase };
		}
		public static Touch[] touches { get { return touchCount == 0 ? new Touch[0] : new Touch[] { GetTouch (0) }; } }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public struct Resolution { public int width, height, refreshRate; }

	public static partial class Screen
	{
		public static int width = 1280;
		public static int height = 800;
		public static float dpi = 160f;
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
		public static int sleepTimeout;
		public static bool fullScreen = true;
		static ScreenOrientation screenOrientation = ScreenOrientation.LandscapeLeft;
		public static ScreenOrientation orientation {
			get { return screenOrientation; }
			set {
				if (screenOrientation == value) return;
				bool portrait = value == ScreenOrientation.Portrait || value == ScreenOrientation.PortraitUpsideDown;
				if (portrait != (width < height)) { int w = width; width = height; height = w; }
				screenOrientation = value;
				EngineHost.Effect ("screen orientation: " + value);
			}
		}
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }
		/// <summary>
		/// The full flag is ignored, so fullScreen keeps its value, unlike Unity.
		/// </summary>
		public static void SetResolution (int w, int h, bool full) { width = w; height = h; }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static partial class Application
	{
		/// <summary>
		/// Fixed values in this stub, whatever the machine it runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }
		public static bool isPlaying { get { return true; } }
		public static bool isMobilePlatform { get { return true; } }
		public static int targetFrameRate = 30;
		public static bool runInBackground;
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get { return EngineHost.SceneNames.IndexOf (loadedLevelName); } }
		public static string unityVersion { get { return "4.6.0f3"; } }
		public static string bundleIdentifier = "com.example.app";
		public static string version = "1.0";
		/// <summary>The network as the Player was started: offline unless --online.</summary>
		public static NetworkReachability internetReachability = NetworkReachability.NotReachable;

		/// <summary>A setting: the environment's PERSISTENT_DATA_PATH, else a folder in the working directory.</summary>
		public static string persistentDataPath {
			get {
				string p = Environment.GetEnvironmentVariable ("PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty (p)) p = Path.Combine (Directory.GetCurrentDirectory (), "PersistentData");
				Directory.CreateDirectory (p);
				return p;
			}
		}
		public static string temporaryCachePath { get { return persistentDataPath; } }
		public static string dataPath { get { return AppContext.BaseDirectory; } }
		public static string streamingAssetsPath { get { return Path.Combine (AppContext.BaseDirectory, "StreamingAssets"); } }

		public static void LoadLevel (string name) { EngineHost.RequestLevel (name); }
		public static void LoadLevel (int index) { EngineHost.RequestLevel (EngineHost.SceneNames [index]); }
		public static AsyncOperation LoadLevelAsync (string name) { LoadLevel (name); return new AsyncOperation (); }
		public static void OpenURL (string url) { EngineHost.Effect ("open URL: " + url); }
		/// <summary>
		/// Only reported as an effect; Unity closes the application.
		/// </summary>
		public static void Quit () { EngineHost.Effect ("application quit"); }
		public static void CaptureScreenshot (string file)
		{
			// Unity saves the rendered frame; here the PNG comes from a new texture of screen
			// size, not from anything drawn.
			Texture2D t = new Texture2D (Screen.width, Screen.height);
			string path = Path.IsPathRooted (file) ? file : Path.Combine (persistentDataPath, file);
			File.WriteAllBytes (path, t.EncodeToPNG ());
			EngineHost.Effect ("file written: " + path);
		}
	}

	public partial class TextAsset : Object
	{
		public string text { get; internal set; }
		public byte[] bytes { get; internal set; }
		public TextAsset () { }
		public TextAsset (string name, byte[] data)
		{
			this.name = name;
			bytes = data;
			text = System.Text.Encoding.UTF8.GetString (data);
		}
	}

	public static partial class Resources
	{
		internal static readonly Dictionary<string, Object> registry = new Dictionary<string, Object> (StringComparer.OrdinalIgnoreCase);
		static readonly string[] textEndings = { ".txt", ".xml", ".plist", ".json", ".bytes", ".csv", ".html", ".htm", ".yaml" };

		/// <summary>The Player registers what its scene loads by path (prefabs, placeholder art and sounds).</summary>
		public static void Register (string path, Object asset) { registry [path] = asset; }

		public static Object Load (string path) { return Load (path, typeof (Object)); }
		public static T Load<T> (string path) where T : Object { return (T)Load (path, typeof (T)); }
		public static Object Load (string path, Type type)
		{
			Object o;
			if (registry.TryGetValue (path, out o) && o && type.IsInstanceOfType (o)) return o;
			if (!type.IsAssignableFrom (typeof (TextAsset))) return null;
			string root = Path.Combine (AppContext.BaseDirectory, "Resources");
			foreach (string ending in textEndings) {
				string file = Path.Combine (root, path + ending);
				if (File.Exists (file)) return new TextAsset (Path.GetFileName (path), File.ReadAllBytes (file));
			}
			return null;
		}
		public static Object[] LoadAll (string path)
		{
			string prefix = path.TrimEnd ('/') + "/";
			return registry.Where (p => p.Key.StartsWith (prefix, StringComparison.OrdinalIgnoreCase)).Select (p => p.Value).ToArray ();
		}
		public static T[] LoadAll<T> (string path) where T : Object { return LoadAll (path).OfType<T> ().ToArray (); }
		public static AsyncOperation UnloadUnusedAssets () { return new AsyncOperation (); }
		public static void UnloadAsset (Object o) { }
	}

	/// <summary>Preferences kept in a file under Application.persistentDataPath, written on each change.</summary>
	public static partial class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt"); } }

		internal static void Reload () { values = null; }
		static Dictionary<string, string> Values {
			get {
				if (values != null) return values;
				values = new Dictionary<string, string> ();
				if (File.Exists (FilePath))
					foreach (string line in File.ReadAllLines (FilePath)) {
						int tab = line.IndexOf ('\t');
						if (tab > 0) values [Unescape (line.Substring (0, tab))] = Unescape (line.Substring (tab + 1));
					}
				return values;
			}
		}
		static string Escape (string s) { return s.Replace ("\\", "\\\\").Replace ("\t", "\\t").Replace ("\n", "\\n"); }
		static string Unescape (string s) { return s.Replace ("\\n", "\n").Replace ("\\t", "\t").Replace ("\\\\", "\\"); }
		static void Set (string key, string value) { Values [key] = value; Save (); }

		public static void Save () { File.WriteAllLines (FilePath, Values.Select (p => Escape (p.Key) + "\t" + Escape (p.Value))); }
		public static bool HasKey (string key) { return Values.ContainsKey (key); }
		public static void DeleteKey (string key) { Values.Remove (key); Save (); }
		public static void DeleteAll () { Values.Clear (); Save (); }
		public static void SetInt (string key, int value) { Set (key, value.ToString (CultureInfo.InvariantCulture)); }
		public static void SetFloat (string key, float value) { Set (key, value.ToString ("R", CultureInfo.InvariantCulture)); }
		public static void SetString (string key, string value) { Set (key, value ?? ""); }
		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int defaultValue) { string v; int i; return Values.TryGetValue (key, out v) && int.TryParse (v, NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : defaultValue; }
		public static float GetFloat (string key) { return GetFloat (key, 0f); }
		public static float GetFloat (string key, float defaultValue) { string v; float f; return Values.TryGetValue (key, out v) && float.TryParse (v, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : defaultValue; }
		public static string GetString (string key) { return GetString (key, ""); }
		public static string GetString (string key, string defaultValue) { string v; return Values.TryGetValue (key, out v) ? v : defaultValue; }
	}

	public static partial class Random
	{
		static System.Random generator = new System.Random ();
		static int seedValue;
		public static int seed { get { return seedValue; } set { seedValue = value; generator = new System.Random (value); } }
		/// <summary>
		/// Drawn from [0, 1) here, while Unity's value includes 1.
		/// </summary>
		public static float value { get { return (float)generator.NextDouble (); } }
		public static int Range (int min, int max) { return max <= min ? min : generator.Next (min, max); }
		/// <summary>
		/// NextDouble stays below 1, so max is excluded apart from rounding; Unity's float Range
		/// includes it.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)generator.NextDouble () * (max - min); }
		public static Vector2 insideUnitCircle { get { float a = Range (0f, 2f * Mathf.PI), r = Mathf.Sqrt (value); return new Vector2 (Mathf.Cos (a) * r, Mathf.Sin (a) * r); } }
	}

	public static partial class Debug
	{
		public static bool isDebugBuild { get { return true; } }
		/// <summary>Script log lines go to standard error, so that standard output holds the outward effects.</summary>
		public static void Log (object message) { Console.Error.WriteLine (message); }
		public static void Log (object message, Object context) { Log (message); }
		public static void LogWarning (object message) { Console.Error.WriteLine ("warning: " + message); }
		public static void LogWarning (object message, Object context) { LogWarning (message); }
		public static void LogError (object message) { Console.Error.WriteLine ("error: " + message); }
		public static void LogError (object message, Object context) { LogError (message); }
		public static void LogException (Exception e) { Console.Error.WriteLine ("exception: " + e); }
		public static void DrawLine (Vector3 a, Vector3 b) { }
		public static void DrawLine (Vector3 a, Vector3 b, Color c) { }
		public static void DrawLine (Vector3 a, Vector3 b, Color c, float d) { }
		public static void DrawRay (Vector3 a, Vector3 b) { }
		public static void DrawRay (Vector3 a, Vector3 b, Color c) { }
		public static void DrawRay (Vector3 a, Vector3 b, Color c, float d) { }
		/// <summary>
		/// Does nothing here; Unity pauses the editor.
		/// </summary>
		public static void Break () { }
	}
}
