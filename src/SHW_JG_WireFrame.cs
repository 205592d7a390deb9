using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Holds the wireframe's audio source. The shadow methods are intentionally empty.
/// </summary>
public class SHW_JG_WireFrame : MonoBehaviour {

	public GameObject wireFrameShadow;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void playBounceSound()
	{
		audio.Play();
	}
	public void showShadow()
	{
	}

	public void playShadowAnimation()
	{
	}

}
