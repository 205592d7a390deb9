/*
 * Plays one song clip from a chosen frame through an AudioSource held in a static field, so all
 * instances share it.
 */
using UnityEngine;

public class SAS_AudioController : MonoBehaviour {

	static AudioSource audioSource=null;
	public int StartFrame{get;set;}
	void Start () {
		if(Utils.IsNull(audioSource)){
			LoadAudioFile();
		}
	}
	
	public void LoadAudioFile()
	{
		AudioClip SongObject = Resources.Load("AudioFiles/ABCSong_Audio") as AudioClip;
		AddAudioSource(SongObject, false, false, 1.0f);
	}
	public void Play(){
		if(audioSource==null){
			LoadAudioFile();
		}
		float FPS=30.0f;
		// At 30 frames per second, StartFrame 90 starts playback at 3.0 seconds.
		float PlayBackFromSec=StartFrame/FPS;
		audioSource.time=PlayBackFromSec;
		audioSource.Play();
	}
	public bool isPlayingAudio{
		get{
			return audioSource.isPlaying;
		}
	}
	public void Pause(){
		// Pausing before any clip is loaded does nothing.
		if(audioSource==null){
			return;
		}
		audioSource.Pause();
	}
	private void AddAudioSource(AudioClip clip, bool loop, bool playAwake, float vol){
			audioSource = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
    		audioSource.clip = clip;
    		audioSource.loop = loop;
    		audioSource.playOnAwake = playAwake;
    		audioSource.volume = vol;
	}
	public float cTime=0.0f;
}
