using UnityEngine;
using AGMEDIA;

/// <summary>
/// AGMediaController on Android: a MediaPlayerCtrl on a screen object of the video's size. Its
/// seek position is in milliseconds, and a frame is AGAllMediaPlayerUtils.FPS of them.
/// </summary>
public class AGAndroidMediaPlayer : AGMediaController
{
    private GameObject videoScreen;
    private MediaPlayerCtrl mediaPlayerCtrl;

    public void CreateMediaPlayer(float videoWidth, float videoHeight)
    {
        CreateMediaPlayer(videoWidth, videoHeight, Vector3.zero);
    }

    public void CreateMediaPlayer(float videoWidth, float videoHeight, Vector3 position)
    {
        videoScreen = new GameObject("AGAndroidMediaPlayer");
        videoScreen.transform.position = position;
        videoScreen.transform.localScale = new Vector3(videoWidth, videoHeight, 1f);
    }

    public void InitializeMediaPlayer()
    {
        mediaPlayerCtrl = videoScreen.AddComponent<MediaPlayerCtrl>();
    }

    public void SetVolume(float volume)
    {
        mediaPlayerCtrl.SetVolume(volume);
    }

    public void ChangeVideoPosition(Vector3 position)
    {
        videoScreen.transform.position = position;
    }

    public void LoadVideoByName(string videoName)
    {
        mediaPlayerCtrl.Load(videoName);
    }

    // A game's or a book's videos are kept in a folder named after its index.
    public void LoadVideoByName(string videoName, AGGameIndex index)
    {
        mediaPlayerCtrl.Load(index + "/" + videoName);
    }

    public void LoadVideoByName(string videoName, AGBookIndex index)
    {
        mediaPlayerCtrl.Load(index + "/" + videoName);
    }

    public void PlayVideo()
    {
        mediaPlayerCtrl.Play();
    }

    public void PauseVideo()
    {
        mediaPlayerCtrl.Pause();
    }

    // Rounded up, so that the position read back gives the same frame.
    public void SetCurrentFrame(int frame)
    {
        mediaPlayerCtrl.Call_SetSeekPosition(Mathf.CeilToInt(frame * AGAllMediaPlayerUtils.FPS));
    }

    public int GetCurrentFrame()
    {
        return (int)(mediaPlayerCtrl.GetSeekPosition() / AGAllMediaPlayerUtils.FPS);
    }
}
