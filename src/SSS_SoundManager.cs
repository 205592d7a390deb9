/*
 * Plays a queue of voice-over clips in sequence and single sound effects, through two AudioSources
 * on the SSS_SoundManager attached to the main camera. The static methods look that instance up
 * and create each source on first use with AddAudio. Update advances the voice queue each frame
 * and clears the effect clip once it has finished, and playWithDelay treats a non-null clip as
 * busy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SSS_SoundManager : MonoBehaviour {
	
	public AudioSource a_Source;
	public AudioSource sfx_Source;

	public List<AudioClip> currentClips;	
	/// <summary>
	/// Keeps Update from clearing sfx_Source.clip while soundWithDelay is still waiting to play it.
	/// </summary>
	bool delayedSoundPending;
	
	// Update is called once per frame
	void Update ()
	{
		if(sfx_Source != null)
		{
			if(!sfx_Source.isPlaying && !delayedSoundPending)
			{
				sfx_Source.clip = null;
			}
		}

		checkVoiceOverSource();
	}

	void checkVoiceOverSource()
	{
		if(a_Source == null || currentClips == null)
			return;

		// When the source stops, the finished head clip is dropped and the next one starts. A new
		// list has a null clip set, so its first clip plays without being removed.
		if(!a_Source.isPlaying && currentClips.Count > 0)
		{
			if(a_Source.clip == currentClips[0])
				currentClips.RemoveAt(0);

			if(currentClips.Count > 0)
			{
				a_Source.clip = currentClips[0];
				a_Source.Play();
			}
		}
	}

	public static void playAudioList(List<AudioClip> clips){
		SSS_SoundManager smInst = Camera.mainCamera.GetComponent<SSS_SoundManager>();
		
		if(smInst.a_Source == null){						
			smInst.a_Source = smInst.AddAudio(null, false, false, 1);
		}

		// A null or empty list leaves the current queue playing.
		if(clips != null && clips.Count > 0)
		{
			smInst.a_Source.clip = null;
			smInst.a_Source.Stop();
			smInst.currentClips = clips;
		}
	}
	
	public static void stopAudioList(){
		SSS_SoundManager smInst = Camera.mainCamera.GetComponent<SSS_SoundManager>();
		if(smInst.a_Source != null){
			smInst.a_Source.clip = null;
			smInst.a_Source.Stop();
		}
		smInst.currentClips = null;
	}

	public static void playSFX(AudioClip _clip)
	{
		SSS_SoundManager smInst = Camera.mainCamera.GetComponent<SSS_SoundManager>();
		if(smInst.sfx_Source == null)
		{
			smInst.sfx_Source = smInst.AddAudio(null, false, false, 1);
		}
		smInst.sfx_Source.PlayOneShot(_clip);
	}

	public static IEnumerator soundWithDelay(float delay,AudioClip _clip) 
	{
		SSS_SoundManager soundMng = Camera.mainCamera.GetComponent<SSS_SoundManager>();
		if(soundMng.sfx_Source == null)
		{
			soundMng.sfx_Source = soundMng.AddAudio(null, false, false, 1);
		}
		soundMng.sfx_Source.clip = _clip;
		soundMng.delayedSoundPending = true;
		yield return new WaitForSeconds(delay);
		soundMng.delayedSoundPending = false;
		soundMng.sfx_Source.Play();
	}

	public static void playWithDelay(AudioClip _clip)
	{
		SSS_SoundManager smInst = Camera.mainCamera.GetComponent<SSS_SoundManager>();
		// Skips the request while an effect clip is still set, so delayed sounds do not overlap.
		if(smInst.sfx_Source != null && smInst.sfx_Source.clip != null)
		{
		  return;
		}
		smInst.StartCoroutine(soundWithDelay(0.05f, _clip));
	}
	
	public AudioSource AddAudio(AudioClip clip, bool loop, bool playAwake, float vol) {
		AudioSource newAudio = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
		newAudio.clip = clip;
		newAudio.loop = loop;
		newAudio.playOnAwake = playAwake;
		newAudio.volume = vol;
		return newAudio;
	}
}
