/*
 * Wraps a MediaPlayerCtrl and polls its seek position every frame, turning it into a frame number.
 * It raises events when that frame crosses limits set through setCurrentFrames or SetLastFrame.
 * Which limits are checked depends on the mode, tested in this order: storybook intro, then the
 * static autoplay flag, then intro frames, then story frames. Callers create the wrapper with
 * CreateMediaPlayer, load a video with initMediaPlayer, and set areStoryFrames or areIntroFrames
 * before calling setCurrentFrames. Setting resetClipFlag seeks back to the chunk start or to zero
 * on the next Update.
 */
using UnityEngine;

public class SB_MediaPlayer : MonoBehaviour {

	/// <summary>
	/// Static, so one flag is shared by every instance.
	/// </summary>
	public static bool isAutoPlay = false;

	public bool isPlaying;
	public bool resetClipFlag;
	public bool areIntroFrames;
	public bool areStoryFrames;
	
	private bool areStoryFramesLoaded;
	private bool areIntroFramesLoaded;
	private bool isPlayingStoryBookIntro = true;
	
	private bool isPaused;
	private MediaPlayerCtrl mediaPlayer;
	public float clipChunkDuration;
	private int startTime;
	
	private int startFrame;
	private int endFrame;
	private int lastFrame;
	
	/// <summary>
	/// Divisor from seek position to frame. setCurrentFrames multiplies by it to go back.
	/// </summary>
	private float fps = 33.333f;
	private int currentFrame;

	public delegate void MediaPlayer_OnPauseAutoMode_EventHandler();
	public delegate void MediaPlayer_OnPause_EventHandler();
	public delegate void MediaPlayer_OnStop_EventHandler();
	public delegate void MediaPlayer_OnTracingComplete_EventHandler();
	public delegate void MediaPlayer_PlayBegin_EventHandler();
	public delegate void MediaPlayer_PlayEnd_EventHandler();
	
	public static SB_MediaPlayer CreateMediaPlayer (MediaPlayerCtrl mpSource) {
		SB_MediaPlayer mobj = new GameObject("MediaPlayer").AddComponent<SB_MediaPlayer> ();
		mobj.mediaPlayer = mpSource;
		return mobj;	
	}

	public event MediaPlayer_PlayBegin_EventHandler OnPlayBegin;
	/// <summary>
	/// Playback starts only when at least one OnPlayBegin handler is attached; without one, nothing
	/// plays.
	/// </summary>
	internal void RaiseOnPlay () { 
		if (OnPlayBegin != null) {
			mediaPlayer.Play ();
			OnPlayBegin ();
		}
	}

	public event MediaPlayer_OnPause_EventHandler OnPause;
	internal void RaiseOnPause () { 
		// As with play, the underlying player is paused only if OnPause has a handler.
		if (OnPause != null) {
			mediaPlayer.Pause ();
			OnPause ();
		}
	}
	public event MediaPlayer_OnPause_EventHandler OnPauseAutoMode;
	internal void RaiseOnPauseAutoMode () { 
		if (OnPauseAutoMode != null) {
			OnPauseAutoMode ();
		}
	}
	
	public event MediaPlayer_PlayEnd_EventHandler OnPlayEnd;
	/// <summary>
	/// Raises OnTraceEnd, not the OnPlayEnd event declared just above.
	/// </summary>
	internal void RaiseOnTraceEnd () {
		if (OnTraceEnd != null)
			OnTraceEnd();
	}

	public event MediaPlayer_OnTracingComplete_EventHandler OnTraceEnd;
	internal void RaiseOnPlayEnd () { 
		if (OnPlayEnd != null) {
			OnPlayEnd ();
		}
	}


		
	public void initMediaPlayer(string videoName){
		if (this.mediaPlayer != null) {
			this.mediaPlayer.Load (videoName);
		}
	}

	
	// Update is called once per frame
	void Update () {
		
		if (mediaPlayer == null) {
			return;
		}

		currentFrame = (int)(mediaPlayer.GetSeekPosition()/fps);

		// The intro runs first, since isPlayingStoryBookIntro starts true. While it is set, no
		// other mode is checked.
		if (isPlayingStoryBookIntro) { 
			if (currentFrame >= lastFrame) {
				isPlayingStoryBookIntro = false;
				RaiseOnPlayEnd();
			}
		} else if (isAutoPlay) { 
			if(currentFrame >= lastFrame) {
				isAutoPlay = false;
				RaiseOnPauseAutoMode();
			}
		} else if (areIntroFramesLoaded) {
			if (currentFrame >= lastFrame) {
				areIntroFramesLoaded = false;
				RaiseOnPlayEnd();
			}	
		} else if (areStoryFramesLoaded) {
			
			// Three thresholds are checked in story mode: endFrame ends tracing, lastFrame ends
			// the story, and startFrame pauses once per reset.
			bool endTraceFlag = currentFrame >= endFrame;
			bool endStoryFlag = currentFrame >= lastFrame;
			bool pauseVideoFlag = currentFrame >= startFrame && !isPaused;
			
			if (endTraceFlag) {
				// Moving the limit to int.MaxValue makes the trace-end event fire only once.
				endFrame = int.MaxValue;
				RaiseOnTraceEnd();
			}
			
			// Reaching the end takes priority over pausing in the same frame.
			if (endStoryFlag) {
				lastFrame = int.MaxValue;
				RaiseOnPlayEnd();
			} else if (pauseVideoFlag){
				isPaused = true;
				RaiseOnPause();
			}
		}

		if (resetClipFlag) {

			resetClipFlag = false;
			if (areStoryFramesLoaded) { 
				mediaPlayer.Call_SetSeekPosition (startTime);
				isPaused =false;
				} else {
				mediaPlayer.Call_SetSeekPosition (0);
				isPaused =false;
			}
				
		}
		
	} 
	
	public void setCurrentFrames (float sFrame, float eFrame, int lastFrames){		
		startFrame = (int)sFrame;
		endFrame = (int)eFrame;
		lastFrame = lastFrames;
		// Frames are turned back into a seek position. For example, sFrame 90 gives (int)(2999.97)
		// = 2999, and eFrame 150 makes clipChunkDuration 60 × 33.333 / 1000 ≈ 2.0.
		startTime = (int)(sFrame*fps);
		clipChunkDuration = (eFrame*fps - sFrame*fps) / 1000f;
		if (areStoryFrames) { 
			mediaPlayer.Call_SetSeekPosition (startTime);
			setStoryFlags (); 
		} else if (areIntroFrames) {
		mediaPlayer.Call_SetSeekPosition (0);
			// Intro checks are switched on only 2 seconds after seeking to zero.
			Invoke ("setIntroFlags", 2f); 
		}
	}
	
	public int SetLastFrame {
		get {
			return lastFrame;	
		} 
		set {
			lastFrame = value;
		}
	}

	public void startFromBegining (){
		mediaPlayer.Call_SetSeekPosition (0);
		currentFrame = 0;
		// Autoplay is cleared after one frame's deltaTime has passed.
		Invoke ("setAutoPlayOff", Time.deltaTime);
	}

	void setAutoPlayOff(){
		isAutoPlay = false;
	}

	void setIntroFlags () {
		areStoryFramesLoaded = false;
		areIntroFramesLoaded = true;
	}
	
	void setStoryFlags () {
		areStoryFramesLoaded = true;
		isPaused = false;
		areIntroFramesLoaded = false;
	}
	
	public void playClip () {
		RaiseOnPlay();	
	}
}
