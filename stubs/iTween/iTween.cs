// Stand-in for the iTween tween package, written from its callers: MoveTo, ScaleTo, RotateTo,
// FadeTo and Stop, driven by a component on the target that eases a value each frame and, at the
// end, sends oncomplete to its target as a message.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInQuart, easeOutQuart, easeInOutQuart, easeInQuint, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo, easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, easeInBounce, easeOutBounce, easeInOutBounce, easeInBack, easeOutBack, easeInOutBack, easeInElastic, easeOutElastic, easeInOutElastic, punch }
	public enum LoopType { none, loop, pingPong }

	public string type;
	Hashtable args;
	float time = 1f, delay, elapsed;
	EaseType ease = EaseType.easeOutExpo;
	LoopType loop = LoopType.none;
	bool local, running, reverse;
	Vector3[] path;
	float[] from, to;
	Renderer[] faded;

	/// <summary>
	/// With an odd number of arguments the last key is silently dropped here, whereas iTween itself
	/// logs an error and returns null.
	/// </summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable h = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) h [args [i]] = args [i + 1];
		return h;
	}

	public static void MoveTo (GameObject target, Vector3 position, float time) { MoveTo (target, Hash ("position", position, "time", time)); }
	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, "move", args); }
	public static void ScaleTo (GameObject target, Vector3 scale, float time) { ScaleTo (target, Hash ("scale", scale, "time", time)); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, "scale", args); }
	public static void RotateTo (GameObject target, Vector3 rotation, float time) { RotateTo (target, Hash ("rotation", rotation, "time", time)); }
	public static void RotateTo (GameObject target, Hashtable args) { Launch (target, "rotate", args); }
	public static void FadeTo (GameObject target, float alpha, float time) { FadeTo (target, Hash ("alpha", alpha, "time", time)); }
	public static void FadeTo (GameObject target, Hashtable args) { Launch (target, "fade", args); }

	public static void Stop () { foreach (iTween t in FindObjectsOfType<iTween> ()) t.Halt (); }
	public static void Stop (string type) { foreach (iTween t in FindObjectsOfType<iTween> ()) if (t.type == type) t.Halt (); }
	public static void Stop (GameObject target) { if (target != null) foreach (iTween t in target.GetComponents<iTween> ()) t.Halt (); }
	public static void Stop (GameObject target, string type) { if (target != null) foreach (iTween t in target.GetComponents<iTween> ()) if (t.type == type) t.Halt (); }
	public static void Stop (GameObject target, bool includeChildren)
	{
		if (target == null) return;
		foreach (iTween t in includeChildren ? target.GetComponentsInChildren<iTween> (true) : target.GetComponents<iTween> ()) t.Halt ();
	}

	void Halt () { running = false; enabled = false; Destroy (this); }

	static void Launch (GameObject target, string type, Hashtable args)
	{
		if (target == null) return;
		// A new tween of a kind replaces the one running on the object, as the package does.
		foreach (iTween old in target.GetComponents<iTween> ()) if (old.type == type) old.Halt ();
		iTween t = target.AddComponent<iTween> ();
		t.type = type;
		// Keys are read without regard to case ("easeType" and "easetype" alike).
		t.args = new Hashtable ();
		foreach (DictionaryEntry e in args) t.args [e.Key is string ? ((string)e.Key).ToLowerInvariant () : e.Key] = e.Value;
		t.Configure ();
	}

	static float F (object o) { return Convert.ToSingle (o, System.Globalization.CultureInfo.InvariantCulture); }

	void Configure ()
	{
		if (args.Contains ("time")) time = F (args ["time"]);
		if (args.Contains ("delay")) delay = F (args ["delay"]);
		if (args.Contains ("easetype")) ease = args ["easetype"] is EaseType ? (EaseType)args ["easetype"] : (EaseType)Enum.Parse (typeof (EaseType), args ["easetype"].ToString (), true);
		if (args.Contains ("looptype")) loop = args ["looptype"] is LoopType ? (LoopType)args ["looptype"] : (LoopType)Enum.Parse (typeof (LoopType), args ["looptype"].ToString (), true);
		if (args.Contains ("islocal")) local = (bool)args ["islocal"];
		// Path points are followed in straight segments (see Along), and the orienttopath and
		// looktarget options are ignored, whereas iTween moves along a curve through the points.
		if (type == "move" && args.Contains ("path")) {
			object p = args ["path"];
			path = p is Transform[] ? ((Transform[])p).Select (x => x.position).ToArray () : (Vector3[])p;
		}
		if (delay <= 0) Begin ();
	}

	Vector3 Current {
		get {
			if (type == "move") return local ? transform.localPosition : transform.position;
			if (type == "scale") return transform.localScale;
			return local ? transform.localEulerAngles : transform.eulerAngles;
		}
		set {
			if (type == "move") { if (local) transform.localPosition = value; else transform.position = value; }
			else if (type == "scale") transform.localScale = value;
			else if (local) transform.localEulerAngles = value;
			else transform.eulerAngles = value;
		}
	}

	static Vector3 V (object o, string type)
	{
		if (o is Transform) {
			Transform t = (Transform)o;
			return type == "move" ? t.position : (type == "scale" ? t.localScale : t.eulerAngles);
		}
		return (Vector3)o;
	}

	void Begin ()
	{
		running = true;
		if (type == "fade") {
			faded = GetComponentsInChildren<Renderer> (true);
			float a = faded.Length > 0 && faded [0].material != null ? faded [0].material.color.a : 1f;
			from = new float[] { a };
			to = new float[] { F (args ["alpha"]) };
		} else {
			Vector3 start = Current, end = start;
			string key = type == "move" ? "position" : type;
			if (path != null) end = path [path.Length - 1];
			else if (args.Contains (key)) end = V (args [key], type);
			if (type == "move" || type == "scale") {
				if (args.Contains ("x")) end.x = F (args ["x"]);
				if (args.Contains ("y")) end.y = F (args ["y"]);
				if (args.Contains ("z")) end.z = F (args ["z"]);
			}
			if (type == "rotate") for (int i = 0; i < 3; i++) end [i] = start [i] + Mathf.DeltaAngle (start [i], end [i]);
			from = new float[] { start.x, start.y, start.z };
			to = new float[] { end.x, end.y, end.z };
			if (path != null) path = new Vector3[] { start }.Concat (path).ToArray ();
		}
		if (args.Contains ("speed")) {
			float distance = path != null ? Length (path) : Vector3.Distance (new Vector3 (from [0], from.Length > 1 ? from [1] : 0, from.Length > 1 ? from [2] : 0), new Vector3 (to [0], to.Length > 1 ? to [1] : 0, to.Length > 1 ? to [2] : 0));
			time = distance / F (args ["speed"]);
		}
		Send ("onstart");
	}

	static float Length (Vector3[] p) { float l = 0; for (int i = 1; i < p.Length; i++) l += Vector3.Distance (p [i - 1], p [i]); return l; }
	static Vector3 Along (Vector3[] p, float t)
	{
		float total = Length (p), want = total * t;
		for (int i = 1; i < p.Length; i++) {
			float d = Vector3.Distance (p [i - 1], p [i]);
			if (want <= d || i == p.Length - 1) return Vector3.Lerp (p [i - 1], p [i], d == 0 ? 1f : want / d);
			want -= d;
		}
		return p [p.Length - 1];
	}

	void Update ()
	{
		if (!running) {
			delay -= Time.deltaTime;
			if (delay <= 0 && args != null) Begin ();
			return;
		}
		elapsed += Time.deltaTime;
		float t = time <= 0 ? 1f : Mathf.Clamp01 (elapsed / time);
		Apply (Ease (ease, reverse ? 1f - t : t));
		if (t < 1f) return;
		if (loop == LoopType.loop) { elapsed = 0; return; }
		if (loop == LoopType.pingPong) { elapsed = 0; reverse = !reverse; return; }
		running = false;
		Send ("oncomplete");
		Destroy (this);
	}

	void Apply (float e)
	{
		if (type == "fade") {
			float a = from [0] + (to [0] - from [0]) * e;
			foreach (Renderer r in faded) {
				if (r == null || r.material == null) continue;
				Color c = r.material.color; c.a = a; r.material.color = c;
				if (r is SpriteRenderer) { SpriteRenderer s = (SpriteRenderer)r; Color sc = s.color; sc.a = a; s.color = sc; }
			}
			return;
		}
		if (path != null) { Current = Along (path, e); return; }
		Current = new Vector3 (from [0] + (to [0] - from [0]) * e, from [1] + (to [1] - from [1]) * e, from [2] + (to [2] - from [2]) * e);
	}

	/// <summary>
	/// Only onstart and oncomplete ever reach this method, so iTween's per-frame onupdate callback
	/// is never sent by this stub.
	/// </summary>
	void Send (string key)
	{
		if (args == null || !args.Contains (key)) return;
		object target = args.Contains (key + "target") ? args [key + "target"] : gameObject;
		GameObject go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : gameObject);
		object value = args.Contains (key + "params") ? args [key + "params"] : null;
		go.SendMessage (args [key].ToString (), value, SendMessageOptions.DontRequireReceiver);
	}

	static float Ease (EaseType ease, float t)
	{
		string n = ease.ToString ();
		if (ease == EaseType.linear || ease == EaseType.punch) return t;
		if (ease == EaseType.spring) return t + Mathf.Sin (t * Mathf.PI * 2.5f) * (1f - t) * 0.2f;
		Func<float, float> f = Base (n.Replace ("easeInOut", "").Replace ("easeIn", "").Replace ("easeOut", ""));
		if (n.StartsWith ("easeInOut")) return t < 0.5f ? f (t * 2f) / 2f : 1f - f ((1f - t) * 2f) / 2f;
		if (n.StartsWith ("easeIn")) return f (t);
		return 1f - f (1f - t);
	}

	// The ease-in form of each family.
	static Func<float, float> Base (string family)
	{
		switch (family) {
		case "Quad": return t => t * t;
		case "Cubic": return t => t * t * t;
		case "Quart": return t => t * t * t * t;
		case "Quint": return t => t * t * t * t * t;
		case "Sine": return t => 1f - Mathf.Cos (t * Mathf.PI / 2f);
		case "Expo": return t => t == 0 ? 0 : Mathf.Pow (2f, 10f * (t - 1f));
		case "Circ": return t => 1f - Mathf.Sqrt (1f - t * t);
		case "Back": return t => t * t * (2.70158f * t - 1.70158f);
		case "Bounce": return t => 1f - Bounce (1f - t);
		default: return t => t == 0 || t == 1 ? t : -Mathf.Pow (2f, 10f * (t - 1f)) * Mathf.Sin ((t - 1.075f) * (2f * Mathf.PI) / 0.3f);
		}
	}
	static float Bounce (float t)
	{
		if (t < 1f / 2.75f) return 7.5625f * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
	}
}
