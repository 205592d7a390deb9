// The stones game's parts, as its scene holds them: SSS_SoundManager on the main camera, a stone
// with its Stone_Crack child, and a caller, driven with send, that hands the sound manager
// voice-overs and effects as the game's controller would.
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
		foreach (string name in new[] { "Stone01", "Stone02", "Stone03", "Stone04", "Stone05", "Stone06", "Stone-crack", "Stone-crack01" })
			Texture (SSS_Constants._stonesTexturePath + name, 128, 128);
		GameObject stone = Quad ("Stone", new Vector3 (0, 0, 0), new Vector2 (2, 2));
		Quad ("Stone_Crack", new Vector3 (0, 0, -0.1f), Vector2.one, null, stone.transform);
		stone.AddComponent<SSS_StoneController> ();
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
