/*
 * Wraps a platform media controller and turns its frame position, polled in each Update, into
 * events for play end, pause, auto-play pause and trace end. Callers first call InitMediaPlayer.
 * They then load a video and set frame ranges with SetFramesForSeekToPosition, which seeks and
 * pauses polling until delayed flag setters run. Update compares the current frame with
 * StartFrame, EndFrame and LastFrame, trying the modes in a fixed order: story-book intro, then
 * auto-play, then intro frames, then story frames. isAutoPlay is static, so every instance shares
 * it.
 */
using UnityEngine;
using AGMEDIA;
using System;

internal class AGMediaPlayer : MonoBehaviour
{

    //Delegate's	
    public delegate void MediaPlayer_PlayBegin_EventHandler();

    public delegate void MediaPlayer_OnPause_EventHandler();

    public delegate void MediaPlayer_OnPauseAutoMode_EventHandler();

    public delegate void MediaPlayer_OnStop_EventHandler();

    public delegate void MediaPlayer_OnTracingComplete_EventHandler();

    public delegate void MediaPlayer_PlayEnd_EventHandler();

    public event AGMediaPlayer.MediaPlayer_PlayBegin_EventHandler OnPlayBegin;

    public event AGMediaPlayer.MediaPlayer_OnPause_EventHandler OnPause;

    public event AGMediaPlayer.MediaPlayer_OnPause_EventHandler OnPauseAutoMode;

    public event AGMediaPlayer.MediaPlayer_PlayEnd_EventHandler OnPlayEnd;

    public event AGMediaPlayer.MediaPlayer_OnTracingComplete_EventHandler OnTraceEnd;

    public int StartFrame
    {
        get;
        set;
    }

    public int EndFrame
    {
        get;
        set;
    }

    public int LastFrame
    {
        get;
        set;
    }

    private AGMediaController mediaPlayer;
    public bool resetClipFlag;
    public bool areIntroFrames;
    public bool areStoryFrames;
    public bool isToIgnoreUpdate;
    private bool areStoryFramesLoaded;
    private bool areIntroFramesLoaded;
    private bool isPaused;
    public static bool isAutoPlay = false;
    public float clipChunkDuration;
    private int currentFrame;
    private bool isPlayingStoryBookIntro = true;

    //To Call Events
    internal void SendCallBackToRegisterEvents_OnPlayBegin()
    {
        // The player call runs before the event, so playback starts even if raising the event
        // throws. Any exception, including the one from raising an event with no subscriber, is
        // printed rather than thrown.
        try
        {			
            mediaPlayer.PlayVideo();
            OnPlayBegin();
        }
        catch (Exception ex)
        {
            Utils.PrintException(ex);
        }
    }

    internal void SendCallBackToRegisterEvents_OnPause()
    {
        try
        {			
            mediaPlayer.PauseVideo();
            OnPause();
        }
        catch (Exception ex)
        {
            Utils.PrintException(ex);
        }
    }

    internal void SendCallBackToRegisterEvents_OnPauseAutoMode()
    {
        try
        {			
            OnPauseAutoMode();
        }
        catch (Exception ex)
        {
            Utils.PrintException(ex);
        }
    }

    internal void SendCallBackToRegisterEvents_OnTraceComplete()
    {
        try
        {
            OnTraceEnd();
        }
        catch (Exception ex)
        {
            Utils.PrintException(ex);
        }
    }

    internal void SendCallBackToRegisterEvents_OnPlayEnd()
    {
        try
        {
            OnPlayEnd();
        }
        catch (Exception ex)
        {
            Utils.PrintException(ex);
        }
    }

    public void SetFramesForSeekToPosition(int sFrame, int eFrame, int LastFrames)
    {
        StartFrame = sFrame;
        EndFrame = eFrame;
        LastFrame = LastFrames;		
        // The duration is (eFrame - sFrame) * FPS / 1000; for example, frames 100 to 160 give 60 *
        // FPS / 1000.
        clipChunkDuration = (((float)eFrame * AGMEDIA.AGAllMediaPlayerUtils.FPS) - ((float)sFrame * 
            AGMEDIA.AGAllMediaPlayerUtils.FPS)) / 1000f;		
        // Update skips frame checks until setStoryFlags or setIntroFlags clears this flag, 0.25 s
        // or 2 s later. Story frames seek to sFrame, while intro frames restart at 0.
        isToIgnoreUpdate = true;

        if (areStoryFrames)
        {
            mediaPlayer.SetCurrentFrame(sFrame);			
            Invoke("setStoryFlags", 0.25f);
        }
        else if (areIntroFrames)
        {
            mediaPlayer.SetCurrentFrame(0);
            Invoke("setIntroFlags", 2.0f);
        }
    }

    /// <summary>
    /// Another name for LastFrame.
    /// </summary>
    public int SetLastFrame
    {
        get
        {
            return LastFrame;
        }
        set
        {
            LastFrame = value;
        }
    }

    public void startFromBegining()
    {
        mediaPlayer.SetCurrentFrame(0);
        currentFrame = 0;		
        // Seeks to frame 0, then clears the shared isAutoPlay flag after a delay of one frame's
        // duration.
        Invoke("setAutoPlayOff", Time.deltaTime);
    }

    private void setAutoPlayOff()
    {
        isAutoPlay = false;
    }

    private void setIntroFlags()
    {
        areStoryFramesLoaded = false;
        areIntroFramesLoaded = true;
        isToIgnoreUpdate = false ;
    }

    private void setStoryFlags()
    {
        areStoryFramesLoaded = true;
        isPaused = false;
        areIntroFramesLoaded = false;		
        isToIgnoreUpdate = false;
    }

    public void playClip()
    {
        SendCallBackToRegisterEvents_OnPlayBegin();
    }

    public void InitMediaPlayer(float videoWidth, float videoHeight)
    {
        mediaPlayer = AGMediaPlayerFactory.GetInstance;
        mediaPlayer.CreateMediaPlayer(videoWidth, videoHeight);
        mediaPlayer.InitializeMediaPlayer();
        mediaPlayer.SetVolume(1.0f);
    }

    public void InitMediaPlayer(float videoWidth, float videoHeight, Vector3 position)
    {
        mediaPlayer = AGMediaPlayerFactory.GetInstance;
        mediaPlayer.CreateMediaPlayer(videoWidth, videoHeight, position);
        mediaPlayer.InitializeMediaPlayer();
        mediaPlayer.SetVolume(1.0f);
    }

    public void SetVideoPosition(Vector3 pos)
    {
        mediaPlayer.ChangeVideoPosition(pos);
    }

    public void LoadVideoByName(string videoName)
    {
        mediaPlayer.LoadVideoByName(videoName);
        mediaPlayer.PlayVideo();
    }

    public void LoadVideoByName(string videoName, AGGameIndex index)
    {
        mediaPlayer.LoadVideoByName(videoName, index);
        mediaPlayer.PlayVideo();
    }

    public void LoadVideoByName(string videoName, AGBookIndex index)
    {
        mediaPlayer.LoadVideoByName(videoName, index);
        mediaPlayer.PlayVideo();
    }

    public float SetVolume
    {
        set
        {
            mediaPlayer.SetVolume(value);
        }
	
    }

    private void Update()
    {
        // Only one mode branch runs per frame. While isPlayingStoryBookIntro is true, none of the
        // story checks run, and it turns false only the first time the frame reaches LastFrame.
        if (null != mediaPlayer  && isToIgnoreUpdate == false) {

			currentFrame = mediaPlayer.GetCurrentFrame();

			if (isPlayingStoryBookIntro == true) {
				
				if (currentFrame >= LastFrame) {
					
					isPlayingStoryBookIntro = false;
					SendCallBackToRegisterEvents_OnPlayEnd ();

				}
			} else if (isAutoPlay == true) {

				if (currentFrame >= LastFrame) {
					isAutoPlay = false;
					SendCallBackToRegisterEvents_OnPauseAutoMode ();
				}

			} else if (isAutoPlay == false && areIntroFramesLoaded == true) {
                
				if (currentFrame >= LastFrame) {
					areIntroFramesLoaded = false;
					SendCallBackToRegisterEvents_OnPlayEnd ();
				}

			} else if (isAutoPlay == false && areStoryFramesLoaded == true) {

				// Take StartFrame 100, EndFrame 160 and LastFrame 300. At frame 100 the player
				// pauses once, since isPaused blocks repeats; at 160 OnTraceEnd fires; at 300
				// OnPlayEnd fires. Each event that fires sets its bound to int.MaxValue, so it
				// fires only once.
				bool foundEnd = (currentFrame >= EndFrame) ? true : false;
				bool foundfullEnd = (currentFrame >= LastFrame) ? true : false;
				bool foundStart = (currentFrame >= StartFrame && isPaused == false) ? true : false;
			
										
				if (foundEnd == true) {
				
					EndFrame = int.MaxValue;
					SendCallBackToRegisterEvents_OnTraceComplete ();

				}


				// Play end takes precedence: on the frame that reaches LastFrame, the pause check
				// is skipped.
				if (foundfullEnd == true) {
				
					LastFrame = int.MaxValue;
					SendCallBackToRegisterEvents_OnPlayEnd ();

				} else 
                    if (foundStart == true) {
                    
						isPaused = true;
						SendCallBackToRegisterEvents_OnPause ();
					}
            }

			// A reset seeks back to StartFrame for story frames, and to 0 otherwise. Clearing
			// isPaused lets the start pause fire again.
			if (resetClipFlag == true) {
				resetClipFlag = false;

				if (areStoryFramesLoaded == true) {

					mediaPlayer.SetCurrentFrame (StartFrame);
					isPaused = false;

				} else {

					mediaPlayer.SetCurrentFrame (0);
					isPaused = false;

				}

			}
		}

    }

}
