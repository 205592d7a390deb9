using UnityEngine;
using System.Collections;

/// <summary>
/// The tracing game's sounds: one instance (getSoundManager) with a source for the music, one for
/// the effects and one for the voice-overs, each playing clips loaded by name from the game's
/// Sounds folder.
/// </summary>
public class CWTLSoundManager
{
	static CWTLSoundManager soundManager;
	AudioSource bgmSource;
	AudioSource effectSource;
	AudioSource voiceSource;

	public static CWTLSoundManager getSoundManager()
	{
		if (soundManager == null)
			soundManager = new CWTLSoundManager();
		return soundManager;
	}

	// The sources live on an object of the loaded scene, so every start of the game makes them anew.
	public void initializeAudioSources()
	{
		GameObject holder = new GameObject("CWTLSoundManager");
		bgmSource = holder.AddComponent<AudioSource>();
		bgmSource.loop = true;
		effectSource = holder.AddComponent<AudioSource>();
		voiceSource = holder.AddComponent<AudioSource>();
	}

	public void playBGM(string clipName) { play(bgmSource, clipName); }
	public void effectHatSpin() { playEffect("CWTL_HatSpin"); }
	public void effectBowAdjust() { playEffect("CWTL_BowAdjust"); }
	public void effectNickNackTap() { playEffect("CWTL_NickNackTap"); }
	public void effectTracingComplete() { playEffect("CWTL_TracingComplete"); }
	public void effectShapeLoad() { playEffect("CWTL_ShapeLoad"); }
	public void effectBubbleTrain() { playEffect("CWTL_BubbleTrain"); }
	public void playWrongSound() { play(voiceSource, "CWTL_Wrong"); }

	/// <summary>The voice-over that asks for the shape's kind of line, e.g. CWTL_Idle_Curved.</summary>
	public void playIdleSound(string shapeType) { play(voiceSource, "CWTL_Idle_" + shapeType); }

	void playEffect(string clipName)
	{
		AudioClip clip = Resources.Load("CWTracingLines/Sounds/" + clipName) as AudioClip;
		if (clip != null)
			effectSource.PlayOneShot(clip);
	}

	void play(AudioSource source, string clipName)
	{
		source.clip = Resources.Load("CWTracingLines/Sounds/" + clipName) as AudioClip;
		if (source.clip != null)
			source.Play();
	}
}
