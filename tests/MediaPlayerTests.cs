using System.Linq;
using Xunit;

// The StoryBook scene's caller drives both video players with one command and prints each event
// with its video's position; story frames 30 to 90, last frame 150, 33.333 ms a frame.
public class MediaPlayerTests
{
	static string[] Of (string player, string[] effects)
	{
		return effects.Where (e => e.StartsWith (player + " ")).ToArray ();
	}

	[Fact]
	public void AGMediaPlayerPausesAtTheStoryTracesEndsAndPausesAgainAfterAReset ()
	{
		Run run = new Run ("StoryBook");
		Assert.Equal (new[] { "AGMediaPlayer OnPlayEnd at 5000 ms" }, Of ("AGMediaPlayer", run.Do ("wait 5.1")));
		// Update is held off 0.25 s after the seek to frame 30, while the video plays on.
		string[] seek = run.Do ("send StoryBook Story", "wait 0.2");
		Assert.Contains ("video seek StoryBook.mp4 on AGAndroidMediaPlayer to 1000 ms", seek);
		Assert.Empty (Of ("AGMediaPlayer", seek));
		Assert.Equal (new[] { "AGMediaPlayer OnPause at 1300 ms" }, Of ("AGMediaPlayer", run.Do ("wait 1")));
		Assert.Equal (new[] { "AGMediaPlayer OnPlayBegin at 1300 ms", "AGMediaPlayer OnTraceEnd at 3000 ms", "AGMediaPlayer OnPlayEnd at 5000 ms" },
			Of ("AGMediaPlayer", run.Do ("send StoryBook Play", "wait 6")));
		Assert.Equal (new[] { "AGMediaPlayer OnPause at 1033 ms" }, Of ("AGMediaPlayer", run.Do ("send StoryBook ResetClip", "wait 1")));
		Run.NoExceptions ();
	}

	[Fact]
	public void SB_MediaPlayerPausesAtTheStoryTracesEndsAndPausesAgainAfterAReset ()
	{
		Run run = new Run ("StoryBook");
		Assert.Contains ("SB_MediaPlayer OnPlayBegin at 0 ms", Run.All);
		Assert.Equal (new[] { "SB_MediaPlayer OnPlayEnd at 5000 ms" }, Of ("SB_MediaPlayer", run.Do ("wait 5.1")));
		// Frame 30 seeks to 999 ms, read back as frame 29 until the next frame plays.
		Assert.Equal (new[] { "video seek StoryBook.mp4 on SBVideo to 999 ms", "video pause StoryBook.mp4 on SBVideo at 1032 ms", "SB_MediaPlayer OnPause at 1032 ms" },
			run.Do ("send StoryBook Story", "wait 1").Where (e => e.Contains ("SB")));
		Assert.Equal (new[] { "SB_MediaPlayer OnPlayBegin at 1032 ms", "SB_MediaPlayer OnTraceEnd at 3032 ms", "SB_MediaPlayer OnPlayEnd at 5032 ms" },
			Of ("SB_MediaPlayer", run.Do ("send StoryBook Play", "wait 6")));
		Assert.Equal (new[] { "SB_MediaPlayer OnPause at 1032 ms" }, Of ("SB_MediaPlayer", run.Do ("send StoryBook ResetClip", "wait 1")));
		Run.NoExceptions ();
	}

	[Fact]
	public void IntroFramesAndAutoPlayEndOnceAtTheLastFrame ()
	{
		Run run = new Run ("StoryBook");
		run.Do ("wait 5.1");
		// Intro frames seek to 0 and are checked from 2 s on.
		string[] intro = run.Do ("send StoryBook IntroFrames", "wait 4.9");
		Assert.Contains ("video seek StoryBook.mp4 on AGAndroidMediaPlayer to 0 ms", intro);
		Assert.Contains ("video seek StoryBook.mp4 on SBVideo to 0 ms", intro);
		Assert.DoesNotContain (intro, e => e.Contains ("MediaPlayer On"));
		Assert.Equal (new[] { "AGMediaPlayer OnPlayEnd at 5000 ms", "SB_MediaPlayer OnPlayEnd at 5000 ms" }, run.Do ("wait 1").Where (e => e.Contains ("MediaPlayer On")));

		string[] auto = run.Do ("send StoryBook FromBegining", "send StoryBook AutoPlay", "wait 4.9");
		Assert.Contains ("video seek StoryBook.mp4 on AGAndroidMediaPlayer to 0 ms", auto);
		Assert.DoesNotContain (auto, e => e.Contains ("MediaPlayer On"));
		Assert.Equal (new[] { "AGMediaPlayer OnPauseAutoMode at 5000 ms", "SB_MediaPlayer OnPauseAutoMode at 5000 ms" }, run.Do ("wait 1").Where (e => e.Contains ("MediaPlayer On")));
		Run.NoExceptions ();
	}

	[Fact]
	public void TheVoiceOverPlaysFromFiveFramesBeforeThePageAndPauses ()
	{
		Run run = new Run ("StoryBook");
		Assert.Contains ("play Page1 on Main Camera from 0.833 s", run.Do ("send StoryBook VoiceOver Page1"));
		Assert.Contains ("pause Page1 on Main Camera at 1.867 s", run.Do ("wait 1", "send StoryBook VoiceOverPause"));
	}

	[Fact]
	public void TheSongPlaysFromItsStartFrameAndPauses ()
	{
		Run run = new Run ("StoryBook");
		Assert.Equal (new[] { "play ABCSong_Audio on Song from 1 s", "song playing: True" }, run.Do ("send StoryBook Song", "wait 1", "send StoryBook SongPlaying"));
		Assert.Equal (new[] { "pause ABCSong_Audio on Song at 2.067 s", "song playing: False" }, run.Do ("send StoryBook SongPause", "send StoryBook SongPlaying"));
	}
}
