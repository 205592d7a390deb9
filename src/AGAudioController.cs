/*
 * Plays storybook voiceover clips through one shared instance. LoadAudioFile loads a clip from
 * Resources and attaches it to a fresh AudioSource on the main camera. InitDataManagerInstance
 * must run before Play, because Play reads the page's frame range from the data manager. Play then
 * converts that range to seconds at 30 fps, stores the length in PhraseDurationInSeconds and
 * starts playback at the page's start.
 */
using UnityEngine;

public class AGAudioController
{
        private AudioSource audioSource;

        private SB_DataManager dataManager;

        public float PhraseDurationInSeconds
        {
                get;
                set;
        }

        /// <summary>
        /// The constructor is private so the static instance is the only one, and callers reach it
        /// through GetInstance.
        /// </summary>
        private AGAudioController()
        {
        }

        private static AGAudioController instance = new AGAudioController();

        public static AGAudioController GetInstance
        {
                get
                {
                        return instance;
                }
        }

        public void InitDataManagerInstance()
        {
                dataManager = SB_DataManager.GetInstance;
        }

        public void LoadAudioFile(string voiceovers)
        {

                string pathAndNameAudioFile =  string.Format ("StoryBooks/AudioFiles/{0}", voiceovers);

                Debug.Log("Path:   " + pathAndNameAudioFile);

                // The as cast yields null when the asset at this path is not an AudioClip.
                AudioClip sound = Resources.Load(pathAndNameAudioFile) as AudioClip;

                AddAudioSource(sound, false, false, 1f);
        }

        void AddAudioSource(AudioClip clip, bool loop, bool playAwake, float vol)
        {

                // Each load adds another AudioSource to the main camera; the previous one is
                // destroyed, so only the newest plays.
                if (audioSource != null)
                        Object.Destroy(audioSource);
                audioSource = Camera.main.gameObject.AddComponent(typeof(AudioSource)) as AudioSource;

                audioSource.clip = clip;
                audioSource.loop = loop;
                audioSource.playOnAwake = playAwake;
                audioSource.volume = vol;
          
        }

        public void Play()
        {
                float fps = 30;
                // For example, StartFrame 65 and LastFrame 150 give a start of (65 - 5) / 30 = 2.0
                // s and an end of 5.0 s, so PhraseDurationInSeconds is 3.0. Subtracting 5 frames
                // starts playback a sixth of a second before the page's first frame.
                float pageStartTime = (dataManager.StartFrame - 5) / fps;
                float pageEndTime = dataManager.LastFrame / fps;

                PhraseDurationInSeconds = pageEndTime - pageStartTime;

                audioSource.time = pageStartTime;
                audioSource.Play();
        }

        public void Pause()
        {
                audioSource.Pause();
        }
}
