// The Player's command runner: starts a scene and applies the commands of DESIGN.md, one a line.
// Tests drive scenes through it exactly as the console start does.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class PlayerRunner
{
	public class Options
	{
		public string Scene;
		public int? Seed;
		public string Build;
		public bool Online;
	}

	static object defaultBuild;

	/// <summary>Runs when --online is given, before the scene loads (the configuration server's start).</summary>
	public static Action OnlineStart = () => WWW.proxy = new System.Net.WebProxy (ConfigurationServer.Start ());

	public static PlayerRunner Start (Options options)
	{
		EngineHost.Reset ();
		FingerGestures.Install ();
		Screen.width = 1280; Screen.height = 800; Screen.orientation = ScreenOrientation.LandscapeLeft;
		if (options.Seed.HasValue) UnityEngine.Random.seed = options.Seed.Value;
		// Without --build the app's own default skin stands, also after an earlier run in the same process.
		FieldInfo build = Type.GetType ("AGGameSeparate, Assembly-CSharp").GetField ("GameBuildIndex");
		if (defaultBuild == null) defaultBuild = build.GetValue (null);
		build.SetValue (null, options.Build != null ? Enum.Parse (build.FieldType, options.Build) : defaultBuild);
		Application.internetReachability = options.Online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		if (options.Online && OnlineStart != null) OnlineStart ();
		EngineHost.SceneBuilder = Scenes.Build;
		EngineHost.SceneNames = Scenes.Names ().ToList ();
		EngineHost.LoadNow (options.Scene);
		EngineHost.Frame ();
		return new PlayerRunner ();
	}

	static float F (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	static void Touch (float x, float y, bool pressed)
	{
		Input.SetTouch (new Vector2 (x, y), pressed);
		EngineHost.Frame ();
	}

	/// <summary>Applies one command line.</summary>
	public void Do (string line)
	{
		string[] a = line.Trim ().Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return;
		switch (a [0]) {
		case "tap": Touch (F (a [1]), F (a [2]), true); Touch (F (a [1]), F (a [2]), false); break;
		case "down": Touch (F (a [1]), F (a [2]), true); break;
		case "move": Touch (F (a [1]), F (a [2]), true); break;
		case "up": Touch (F (a [1]), F (a [2]), false); break;
		case "drag":
			float x1 = F (a [1]), y1 = F (a [2]), x2 = F (a [3]), y2 = F (a [4]);
			Touch (x1, y1, true);
			// A finger first moves a little past the drag threshold, where the drag begins, then on in ten steps.
			float length = Mathf.Sqrt ((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1)), first = (FingerGestures.DragThreshold + 1) / Math.Max (length, 1f);
			if (first < 0.1f) Touch (x1 + (x2 - x1) * first, y1 + (y2 - y1) * first, true);
			for (int i = 1; i <= 10; i++) Touch (x1 + (x2 - x1) * i / 10f, y1 + (y2 - y1) * i / 10f, true);
			Touch (x2, y2, false);
			break;
		case "hold":
			Touch (F (a [1]), F (a [2]), true);
			for (int i = 0, n = (int)Math.Round (F (a [3]) / EngineHost.FrameTime); i < n; i++) Touch (F (a [1]), F (a [2]), true);
			Touch (F (a [1]), F (a [2]), false);
			break;
		case "wait": EngineHost.RunFor (F (a [1])); break;
		case "key": Input.PressKey ((KeyCode)Enum.Parse (typeof (KeyCode), a [1], true)); EngineHost.Frame (); break;
		case "pause": EngineHost.Pause (true); EngineHost.Frame (); break;
		case "resume": EngineHost.Pause (false); EngineHost.Frame (); break;
		case "send": Send (a [1], a [2], a.Length > 3 ? string.Join (" ", a.Skip (3)) : null); EngineHost.Frame (); break;
		case "show": Show (a [1]); break;
		case "load": Application.LoadLevel (a [1]); EngineHost.Frame (); break;
		default: throw new FormatException ("unknown command " + a [0]);
		}
	}

	/// <summary>The object by name or path, inactive ones too.</summary>
	public static GameObject Find (string name)
	{
		GameObject g = GameObject.Find (name);
		if (g != null) return g;
		foreach (GameObject o in EngineHost.SceneObjects ())
			if (o.name == name) return o;
		return null;
	}

	static object Arg (string s)
	{
		int i; float f;
		if (s == null) return null;
		if (int.TryParse (s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
		if (float.TryParse (s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
		if (s == "true" || s == "false") return s == "true";
		return s;
	}

	static void Send (string obj, string method, string arg)
	{
		GameObject g = Find (obj);
		if (g == null) { EngineHost.Effect ("no object " + obj); return; }
		g.SendMessage (method, Arg (arg), SendMessageOptions.RequireReceiver);
	}

	/// <summary>Prints an object's active state, position, scale, text, texture name and colour.</summary>
	public static string Show (string obj)
	{
		GameObject g = Find (obj);
		string line;
		if (g == null) line = obj + ": none";
		else {
			Transform t = g.transform;
			line = string.Format (CultureInfo.InvariantCulture, "{0}: active={1} position=({2:0.##}, {3:0.##}, {4:0.##}) scale=({5:0.##}, {6:0.##}, {7:0.##})",
				obj, g.activeInHierarchy, t.position.x, t.position.y, t.position.z, t.localScale.x, t.localScale.y, t.localScale.z);
			TextMesh text = g.GetComponent<TextMesh> ();
			if (text != null) line += " text=\"" + text.text + "\"";
			Renderer r = g.GetComponent<Renderer> ();
			if (r is SpriteRenderer) {
				SpriteRenderer s = (SpriteRenderer)r;
				line += " sprite=" + (s.sprite == null ? "none" : s.sprite.name) + " color=" + s.color;
			} else if (r != null && r.sharedMaterial != null) {
				Material m = r.sharedMaterial;
				line += " texture=" + (m.mainTexture == null ? "none" : m.mainTexture.name) + " color=" + m.color;
				if (m.mainTextureOffset != Vector2.zero) line += " offset=" + m.mainTextureOffset;
			}
		}
		Console.WriteLine (line);
		return line;
	}

	/// <summary>Ends the run as the engine quits: preferences are saved.</summary>
	public void Stop () { PlayerPrefs.Save (); }
}
