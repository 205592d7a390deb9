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

	// AGMediaPlayer holds Update off 0.25 s after its seek while the video plays on; SB_MediaPlayer
	// seeks frame 30 to 999 ms, read back as frame 29 until the next frame plays.
	[Theory]
	[InlineData ("AGMediaPlayer", "AGAndroidMediaPlayer", 1000, 1300, 3000, 5000, 1033)]
	[InlineData ("SB_MediaPlayer", "SBVideo", 999, 1032, 3032, 5032, 1032)]
	public void APlayerPausesAtTheStoryTracesEndsAndPausesAgainAfterAReset (string player, string video, int seek, int pause, int traceEnd, int playEnd, int pauseAgain)
	{
		Run run = new Run ("StoryBook");
		Assert.Equal (new[] { player + " OnPlayEnd at 5000 ms" }, Of (player, run.Do ("wait 5.1")));
		string[] story = run.Do ("send StoryBook Story", "wait 1");
		Assert.Contains ("video seek StoryBook.mp4 on " + video + " to " + seek + " ms", story);
		Assert.Equal (new[] { player + " OnPause at " + pause + " ms" }, Of (player, story));
		Assert.Equal (new[] { player + " OnPlayBegin at " + pause + " ms", player + " OnTraceEnd at " + traceEnd + " ms", player + " OnPlayEnd at " + playEnd + " ms" },
			Of (player, run.Do ("send StoryBook Play", "wait 6")));
		Assert.Equal (new[] { player + " OnPause at " + pauseAgain + " ms" }, Of (player, run.Do ("send StoryBook ResetClip", "wait 1")));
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
