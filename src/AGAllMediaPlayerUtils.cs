namespace AGMEDIA
{
    /// <summary>
    /// Values shared by the media players. FPS is the length of one video frame in milliseconds
    /// (30 frames a second): a seek position over FPS is a frame.
    /// </summary>
    public static class AGAllMediaPlayerUtils
    {
        public const float FPS = 33.333f;
    }
}
