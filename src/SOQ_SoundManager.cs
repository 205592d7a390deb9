using UnityEngine;
using System.Collections;

/// <summary>
/// The game's sounds: the music loops on one source, effects play as one shots on another, and
/// instruction voice-overs play one after another on a third. Clips load by name from SOUND_PATH.
/// </summary>
public class SOQ_SoundManager : MonoBehaviour
{
	public const string SOUND_PATH = "SenseOfQuantity/Sounds";
	static SOQ_SoundManager soundManager;
	AudioSource bgmSource;
	AudioSource sfxSource;
	AudioSource voSource;

	/// <summary>The manager lives on its own object in the scene and is made again after a scene load.</summary>
	public static SOQ_SoundManager getSoundManager ()
	{
		if (soundManager == null)
			soundManager = new GameObject ("SOQ_SoundManager").AddComponent<SOQ_SoundManager> ();
		return soundManager;
	}

	public void initializeAudioSources ()
	{
		bgmSource = gameObject.AddComponent<AudioSource> ();
		bgmSource.loop = true;
		sfxSource = gameObject.AddComponent<AudioSource> ();
		voSource = gameObject.AddComponent<AudioSource> ();
	}

	static AudioClip clip (string name)
	{
		return Resources.Load (SOUND_PATH + "/" + name) as AudioClip;
	}

	public void playBGM (string name)
	{
		bgmSource.clip = clip (name);
		bgmSource.Play ();
	}

	public void playSoundEffect (string name)
	{
		sfxSource.PlayOneShot (clip (name));
	}

	/// <summary>A new list replaces the voice-over in progress.</summary>
	public void playInstructionVoiceOversWithDelay (string[] names, float delay)
	{
		StopAllCoroutines ();
		voSource.Stop ();
		StartCoroutine (playVoiceOvers (names, delay));
	}

	IEnumerator playVoiceOvers (string[] names, float delay)
	{
		yield return new WaitForSeconds (delay);
		foreach (string name in names) {
			voSource.clip = clip (name);
			voSource.Play ();
			while (voSource.isPlaying)
				yield return null;
		}
	}
}
