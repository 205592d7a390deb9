// Stand-in for the engine (UnityEngine): what a legacy Animation's clip does while it plays. A clip
// moves its object (or a child by path) along position curves, linear between keys, and sends its
// events' methods to the object's scripts as their times pass; with playAutomatically the default
// clip starts by itself in the object's first frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Keyframe
	{
		public float time, value;
		public Keyframe (float time, float value) { this.time = time; this.value = value; }
	}

	public partial class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve (params Keyframe[] keys) { this.keys = keys.OrderBy (k => k.time).ToArray (); }
		public static AnimationCurve Linear (float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve (new Keyframe (timeStart, valueStart), new Keyframe (timeEnd, valueEnd));
		}
		/// <summary>
		/// Between keys this stub interpolates linearly, unlike Unity, which shapes each span by
		/// the keys' tangents; outside the keys it holds the end values.
		/// </summary>
		public float Evaluate (float time)
		{
			if (keys.Length == 0) return 0f;
			if (time <= keys [0].time) return keys [0].value;
			for (int i = 1; i < keys.Length; i++)
				if (time <= keys [i].time)
					return Mathf.Lerp (keys [i - 1].value, keys [i].value, (time - keys [i - 1].time) / (keys [i].time - keys [i - 1].time));
			return keys [keys.Length - 1].value;
		}
	}

	public sealed class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public partial class AnimationClip
	{
		internal List<AnimationEvent> eventList = new List<AnimationEvent> ();
		internal List<KeyValuePair<string, KeyValuePair<string, AnimationCurve>>> curves = new List<KeyValuePair<string, KeyValuePair<string, AnimationCurve>>> ();
		public AnimationEvent[] events { get { return eventList.ToArray (); } set { eventList = value.ToList (); } }
		public void AddEvent (AnimationEvent e) { eventList.Add (e); }
		/// <summary>Only "localPosition.x", ".y" and ".z" of a Transform are animated.</summary>
		public void SetCurve (string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			// The type is ignored here: each curve sets one axis of the path's localPosition,
			// chosen by the property name's last letter.
			curves.Add (new KeyValuePair<string, KeyValuePair<string, AnimationCurve>> (relativePath, new KeyValuePair<string, AnimationCurve> (propertyName, curve)));
		}
	}

	public partial class AnimationState
	{
		internal float seenStart = float.NaN, lastTime;
	}

	public partial class Animation
	{
		bool autoPlayed;

		static Animation () { EngineHost.BeforeFrame += Tick; }

		static void Tick ()
		{
			foreach (Animation a in Object.FindObjectsOfType<Animation> ()) {
				if (!a.enabled) continue;
				if (!a.autoPlayed && a.playAutomatically && a.clip != null) { a.autoPlayed = true; a.Play (); }
				foreach (AnimationState s in a.states.Values.ToList ()) if (s.enabled && s.clip != null) a.Advance (s);
			}
		}

		void Advance (AnimationState s)
		{
			WrapMode w = s.wrapMode == WrapMode.Default ? s.clip.wrapMode : s.wrapMode;
			float now = s.time;
			if (s.seenStart != s.startTime) { s.seenStart = s.startTime; s.lastTime = -1f; }
			if (w == WrapMode.Loop && s.length > 0) {
				now %= s.length;
				if (now < s.lastTime) s.lastTime = -1f;
			} else if (s.lastTime >= s.length) return;
			else now = Mathf.Min (now, s.length);
			foreach (KeyValuePair<string, KeyValuePair<string, AnimationCurve>> c in s.clip.curves) {
				Transform t = c.Key == "" ? transform : transform.Find (c.Key);
				if (t == null) continue;
				Vector3 p = t.localPosition;
				p ["xyz".IndexOf (c.Value.Key [c.Value.Key.Length - 1])] = c.Value.Value.Evaluate (now);
				t.localPosition = p;
			}
			float last = s.lastTime;
			s.lastTime = now;
			// An event whose method no script has is skipped silently in this stub; Unity logs an
			// error for an event without a receiver.
			foreach (AnimationEvent e in s.clip.eventList)
				if (e.time > last && e.time <= now) gameObject.SendMessage (e.functionName, SendMessageOptions.DontRequireReceiver);
		}
	}
}
