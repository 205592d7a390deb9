// The stones game's parts, as its scene holds them: SSS_SoundManager on the main camera, and a
// caller, driven with send, that hands it voice-overs and effects as the game's controller would.
using System.Collections.Generic;
using UnityEngine;
using static SceneKit;

public static class StonesScene
{
	[Scene ("Stones")]
	static void Build ()
	{
		Camera camera = MainCamera (new Vector3 (0, 0, -10), 5f);
		camera.gameObject.AddComponent<SSS_SoundManager> ();
		SoundCaller caller = Obj ("Caller", Vector3.zero).AddComponent<SoundCaller> ();
		caller.voiceOvers = new List<AudioClip> { Clip ("SSS/Sounds/VO_1", 1f), Clip ("SSS/Sounds/VO_2", 0.5f), Clip ("SSS/Sounds/VO_3", 0.5f) };
		caller.effect = Clip ("SSS/Sounds/Tap", 0.2f);
	}
}

/// <summary>Stands for the game's controller: queues the voice-overs, plays an effect, plays one with the delay.</summary>
public class SoundCaller : MonoBehaviour
{
	public List<AudioClip> voiceOvers;
	public AudioClip effect;

	void QueueVoiceOvers () { SSS_SoundManager.playAudioList (new List<AudioClip> (voiceOvers)); }
	void StopVoiceOvers () { SSS_SoundManager.stopAudioList (); }
	void PlayEffect () { SSS_SoundManager.playSFX (effect); }
	void PlayWithDelay () { SSS_SoundManager.playWithDelay (effect); }
}
