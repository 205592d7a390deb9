using UnityEngine;

public class SHW_Alien : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Named to be called as an animation event at the end of the clip.
	/// </summary>
	public void animationended()
    {
        UnityEngine.Object.Destroy(this.gameObject);
     }

	public void PlaySound()
    {
		audio.Play ();
	}


}
