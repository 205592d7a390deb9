using UnityEngine;

/// <summary>
/// The platform video player that AGMediaPlayer drives, counted in frames of
/// AGMEDIA.AGAllMediaPlayerUtils.FPS milliseconds.
/// </summary>
public interface AGMediaController
{
    void CreateMediaPlayer(float videoWidth, float videoHeight);

    void CreateMediaPlayer(float videoWidth, float videoHeight, Vector3 position);

    void InitializeMediaPlayer();

    void SetVolume(float volume);

    void ChangeVideoPosition(Vector3 position);

    void LoadVideoByName(string videoName);

    void LoadVideoByName(string videoName, AGGameIndex index);

    void LoadVideoByName(string videoName, AGBookIndex index);

    void PlayVideo();

    void PauseVideo();

    void SetCurrentFrame(int frame);

    int GetCurrentFrame();
}
