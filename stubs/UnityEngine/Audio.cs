// Stand-in for the engine (UnityEngine): silent audio. A source plays its clip for the clip's
// length on the game clock and prints what it plays.
using System;

namespace UnityEngine
{
	public partial class AudioClip : Object
	{
		public float length { get; private set; }
		public int samples { get; private set; }
		public int frequency { get; private set; }
		public int channels { get; private set; }
		public bool isReadyToPlay { get { return true; } }
		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, length = (float)lengthSamples / frequency };
		}
		/// <summary>A silent clip of a length, the Player's placeholder for a sound.</summary>
		public static AudioClip Silent (string name, float seconds) { return Create (name, (int)(seconds * 44100), 1, 44100, false, false); }
	}

	public partial class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		public bool playOnAwake = true;
		public float panLevel, pan, minDistance = 1f, maxDistance = 500f, dopplerLevel = 1f, spread;
		public int priority = 128;
		public bool ignoreListenerVolume, ignoreListenerPause, bypassEffects;
		internal bool playing;
		bool paused;
		float startTime, startOffset, pausedAt;

		internal void Awake () { if (playOnAwake && clip != null && !playing) Play (); }

		float Position { get { return startOffset + (Time.time - startTime) * pitch; } }
		public bool isPlaying {
			get {
				if (!playing || paused || clip == null) return false;
				if (!loop && Position >= clip.length) { playing = false; return false; }
				return true;
			}
		}
		public float time {
			get {
				if (paused) return pausedAt;
				if (!isPlaying) return startOffset;
				return loop && clip != null && clip.length > 0 ? Position % clip.length : Position;
			}
			set {
				if (playing && !paused) { startTime = Time.time; }
				startOffset = value; pausedAt = value;
			}
		}
		public int timeSamples { get { return clip == null ? 0 : (int)(time * clip.frequency); } set { if (clip != null) time = (float)value / clip.frequency; } }

		string Where { get { return gameObject == null ? "" : " on " + gameObject.name; } }
		public void Play ()
		{
			if (clip == null) return;
			playing = true; paused = false;
			startTime = Time.time;
			EngineHost.Effect ("play " + clip.name + Where + (startOffset > 0 ? string.Format (" from {0:0.###} s", startOffset) : ""));
		}
		public void Play (ulong delay) { PlayDelayed (delay / 44100f); }
		public void PlayDelayed (float delay)
		{
			if (clip == null) return;
			Play ();
			startTime = Time.time + delay;
		}
		public void PlayOneShot (AudioClip c) { PlayOneShot (c, 1f); }
		public void PlayOneShot (AudioClip c, float volumeScale) { if (c != null) EngineHost.Effect ("play one shot " + c.name + Where); }
		public void Stop () { if (playing) { playing = false; paused = false; startOffset = 0; } }
		public void Pause ()
		{
			if (!playing || paused) return;
			pausedAt = time;
			paused = true;
			EngineHost.Effect ("pause " + (clip == null ? "" : clip.name) + Where + string.Format (" at {0:0.###} s", pausedAt));
		}
		public void UnPause () { if (paused) { paused = false; startOffset = pausedAt; startTime = Time.time; } }
		public static void PlayClipAtPoint (AudioClip c, Vector3 position) { PlayClipAtPoint (c, position, 1f); }
		/// <summary>
		/// Unity makes a temporary object with its own AudioSource that plays the clip and is then
		/// destroyed; here it only prints a line, so nothing joins the scene.
		/// </summary>
		public static void PlayClipAtPoint (AudioClip c, Vector3 position, float volume) { if (c != null) EngineHost.Effect ("play one shot " + c.name); }
	}

	public partial class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}
}
