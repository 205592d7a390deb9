// The StoryBook scene: the story book's two video players, its page voice-over and its song, with
// StoryBookCaller standing in for the story-book screen (not among the files) that drives them.
using UnityEngine;
using static SceneKit;

public static class StoryBookScene
{
	[Scene ("StoryBook")]
	static void Build ()
	{
		MainCamera (new Vector3 (0, 0, -10), 4f);
		Clip ("StoryBooks/AudioFiles/Page1", 10f);
		Clip ("AudioFiles/ABCSong_Audio", 60f);

		GameObject book = Obj ("StoryBook", Vector3.zero);
		StoryBookCaller caller = book.AddComponent<StoryBookCaller> ();
		caller.agPlayer = book.AddComponent<AGMediaPlayer> ();
		caller.sbVideo = Obj ("SBVideo", Vector3.zero).AddComponent<MediaPlayerCtrl> ();
		caller.song = Obj ("Song", Vector3.zero).AddComponent<SAS_AudioController> ();
	}
}

/// <summary>
/// Plays the story-book intro on both video players when the scene starts and, on `send StoryBook
/// METHOD`, sets the page's frames on both, plays, resets and auto-plays them, and plays the
/// page's voice-over and the song. Prints each event the players raise with its video's position.
/// </summary>
public class StoryBookCaller : MonoBehaviour
{
	// The page: the story part starts at startFrame, its tracing ends at endFrame, it ends at lastFrame.
	public int startFrame = 30, endFrame = 90, lastFrame = 150;
	public string videoName = "StoryBook.mp4";
	internal AGMediaPlayer agPlayer;
	public MediaPlayerCtrl sbVideo;
	public SAS_AudioController song;
	MediaPlayerCtrl agVideo;
	SB_MediaPlayer sbPlayer;

	void Print (string player, string evt, MediaPlayerCtrl video)
	{
		EngineHost.Effect (player + " " + evt + " at " + video.GetSeekPosition () + " ms");
	}

	void Start ()
	{
		agPlayer.SetLastFrame = lastFrame;
		agPlayer.InitMediaPlayer (Screen.width, Screen.height);
		agVideo = GameObject.Find ("AGAndroidMediaPlayer").GetComponent<MediaPlayerCtrl> ();
		agPlayer.OnPlayBegin += () => Print ("AGMediaPlayer", "OnPlayBegin", agVideo);
		agPlayer.OnPause += () => Print ("AGMediaPlayer", "OnPause", agVideo);
		agPlayer.OnPauseAutoMode += () => Print ("AGMediaPlayer", "OnPauseAutoMode", agVideo);
		agPlayer.OnTraceEnd += () => Print ("AGMediaPlayer", "OnTraceEnd", agVideo);
		agPlayer.OnPlayEnd += () => Print ("AGMediaPlayer", "OnPlayEnd", agVideo);
		agPlayer.LoadVideoByName (videoName);

		sbPlayer = SB_MediaPlayer.CreateMediaPlayer (sbVideo);
		sbPlayer.OnPlayBegin += () => Print ("SB_MediaPlayer", "OnPlayBegin", sbVideo);
		sbPlayer.OnPause += () => Print ("SB_MediaPlayer", "OnPause", sbVideo);
		sbPlayer.OnPauseAutoMode += () => Print ("SB_MediaPlayer", "OnPauseAutoMode", sbVideo);
		sbPlayer.OnTraceEnd += () => Print ("SB_MediaPlayer", "OnTraceEnd", sbVideo);
		sbPlayer.OnPlayEnd += () => Print ("SB_MediaPlayer", "OnPlayEnd", sbVideo);
		sbPlayer.SetLastFrame = lastFrame;
		sbPlayer.initMediaPlayer (videoName);
		sbPlayer.playClip ();
	}

	void Frames (bool story)
	{
		agPlayer.areStoryFrames = sbPlayer.areStoryFrames = story;
		agPlayer.areIntroFrames = sbPlayer.areIntroFrames = !story;
		agPlayer.SetFramesForSeekToPosition (startFrame, endFrame, lastFrame);
		sbPlayer.setCurrentFrames (startFrame, endFrame, lastFrame);
	}

	void Story () { Frames (true); }
	void IntroFrames () { Frames (false); }
	void Play () { agPlayer.playClip (); sbPlayer.playClip (); }
	void ResetClip () { agPlayer.resetClipFlag = sbPlayer.resetClipFlag = true; }
	void FromBegining () { agPlayer.startFromBegining (); sbPlayer.startFromBegining (); }
	void AutoPlay () { AGMediaPlayer.isAutoPlay = SB_MediaPlayer.isAutoPlay = true; }

	void VoiceOver (string name)
	{
		SB_DataManager.GetInstance.StartFrame = startFrame;
		SB_DataManager.GetInstance.LastFrame = lastFrame;
		AGAudioController.GetInstance.InitDataManagerInstance ();
		AGAudioController.GetInstance.LoadAudioFile (name);
		AGAudioController.GetInstance.Play ();
	}

	void VoiceOverPause () { AGAudioController.GetInstance.Pause (); }

	void Song () { song.StartFrame = startFrame; song.Play (); }
	void SongPause () { song.Pause (); }
	void SongPlaying () { EngineHost.Effect ("song playing: " + song.isPlayingAudio); }
}
