// Stand-in for the video player plugin's MediaPlayerCtrl (a video shown on its object): a
// timeline in milliseconds that runs on the game clock while playing. No frames are drawn; it
// prints what it loads, plays, pauses and seeks.
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
	string fileName;
	bool playing;
	int position;
	float since;
	float volume = 1f;

	public void Load (string strFileName)
	{
		fileName = strFileName;
		playing = false;
		position = 0;
		EngineHost.Effect ("video load " + fileName + " on " + gameObject.name);
	}

	public void Play ()
	{
		position = GetSeekPosition ();
		since = Time.time;
		playing = true;
		EngineHost.Effect ("video play " + fileName + " on " + gameObject.name + " from " + position + " ms");
	}

	public void Pause ()
	{
		position = GetSeekPosition ();
		playing = false;
		EngineHost.Effect ("video pause " + fileName + " on " + gameObject.name + " at " + position + " ms");
	}

	public void SetVolume (float fVolume) { volume = fVolume; }

	public int GetSeekPosition ()
	{
		return playing ? position + Mathf.RoundToInt ((Time.time - since) * 1000f) : position;
	}

	public void Call_SetSeekPosition (int iSeek)
	{
		position = iSeek;
		since = Time.time;
		EngineHost.Effect ("video seek " + fileName + " on " + gameObject.name + " to " + iSeek + " ms");
	}
}
