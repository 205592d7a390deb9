using UnityEngine;
using System.Collections;

/// <summary>
/// The lowercase tracing game's sounds: one instance (getSoundManager) on an object of the loaded
/// scene, with a source for the effects and one for the voice-overs, playing clips loaded by name
/// from the game's Sounds folder. A list of voice-overs plays one after another after a delay, and
/// a new list replaces the one still playing.
/// </summary>
public class TLCSoundManager : MonoBehaviour
{
	static TLCSoundManager soundManager;
	AudioSource effectSource;
	AudioSource voiceSource;

	// A scene load destroys the object, and the next call makes it anew.
	public static TLCSoundManager getSoundManager()
	{
		if (soundManager == null)
			soundManager = new GameObject("TLCSoundManager").AddComponent<TLCSoundManager>();
		return soundManager;
	}

	public void initializeAudioSources()
	{
		effectSource = gameObject.AddComponent<AudioSource>();
		voiceSource = gameObject.AddComponent<AudioSource>();
	}

	public void effectHatSpin() { playOneShotEffect("Tracing_SFX_HatSpin"); }
	public void effectBowAdjust() { playOneShotEffect("Tracing_SFX_BowAdjust"); }
	public void effectNickNackTap() { playOneShotEffect("Tracing_SFX_NickNackTap"); }
	public void effectShapeLoad() { playOneShotEffect("Tracing_SFX_ShapeLoad"); }
	public void effectBubbleTrain() { playOneShotEffect("Tracing_SFX_BubbleTrain"); }
	public void playCurtainUpVO() { playOneShotEffect("Tracing_SFX_CurtainUp"); }
	public void playWrongSound() { playOneShotEffect("Tracing_SFX_Wrong"); }
	public void playAbraCaDabra() { playOneShotEffect("Tracing_VO_Abracadabra"); }

	/// <summary>The lights' sound: its opening on the first flash of a letter, its closing on the last.</summary>
	public void effectLights(bool isFirst, bool isLast)
	{
		playOneShotEffect(isFirst ? "Tracing_SFX_Lights_On" : isLast ? "Tracing_SFX_Lights_Off" : "Tracing_SFX_Lights");
	}

	/// <summary>Asks again for the letter, by the kind of line its part is, e.g. Tracing_VO_Idle_Straight, letter_type_small, letter_t.</summary>
	public void playIdleSound(string geometryType, bool isLowerCase, string letter)
	{
		playInstructionVoiceOversWithDelay(new string[]{"Tracing_VO_Idle_" + geometryType, isLowerCase ? "letter_type_small" : "letter_type_big", "letter_" + letter}, 0.0f);
	}

	public void playOneShotEffect(string clipName)
	{
		AudioClip clip = Resources.Load(TLCConstants._SOUNDS + clipName) as AudioClip;
		if (clip != null)
			effectSource.PlayOneShot(clip);
	}

	public void playInstructionVoiceOversWithDelay(string[] clipNames, float delay)
	{
		StopAllCoroutines();
		voiceSource.Stop();
		StartCoroutine(playVoiceOvers(clipNames, delay));
	}

	IEnumerator playVoiceOvers(string[] clipNames, float delay)
	{
		yield return new WaitForSeconds(delay);
		foreach (string clipName in clipNames) {
			voiceSource.clip = Resources.Load(TLCConstants._SOUNDS + clipName) as AudioClip;
			if (voiceSource.clip == null)
				continue;
			voiceSource.Play();
			yield return new WaitForSeconds(voiceSource.clip.length);
		}
	}
}
