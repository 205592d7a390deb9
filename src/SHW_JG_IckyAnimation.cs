/*
 * Keeps a sprite bobbing 25 units up and down above ickyPos and reacts to taps on it. Each iTween
 * move or scale names the next method in its oncomplete, so the idle motion loops on its own. A
 * tap stops the running tween, plays a random clip, shrinks the sprite to half size and grows it
 * back to ickyScale, then restarts the bob.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This script is used to handle ICKY animation.
/// This script is attached to the ICKY sprite.
/// </summary>
public class SHW_JG_IckyAnimation : MonoBehaviour
{
	public List<AudioClip> _onTapSfx;
    public Vector3 ickyScale = new Vector3(1.75f, 1.75f, 1f);
    public Vector3 ickyPos = new Vector3(425, 0, -100);

    void Start()
    {
		startMovingIdle();
    }
		
	private Vector3 GetWorldPos(Vector2 screenPos)
	{
		Ray ray = Camera.main.ScreenPointToRay(screenPos);
		// Ray parameter at which the ray reaches the z = 0 plane, giving the world point under the
		// screen position.
		float enter = (0 - ray.origin.z) / ray.direction.z;
		return ray.GetPoint(enter);
	}
	
	private GameObject PickObject(Vector2 screenPos)
	{
		Ray ray = Camera.main.ScreenPointToRay(screenPos);
		
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit))
			return hit.collider.gameObject;
		return null;
	}
	
	void OnEnable()
	{
		// subscribe to the FingerGestures events
		FingerGestures.OnFingerTap += FingerGestures_OnTFingerTap;
	}
	
	void OnDisable()
	{
		// unsubscribe from the FingerGestures events
		FingerGestures.OnFingerTap -= FingerGestures_OnTFingerTap;
	}

	void FingerGestures_OnTFingerTap(int fingerIndex, Vector2 fingerPos, int tapCount)
	{
		GameObject selectedObject = PickObject(fingerPos);
		if (selectedObject != null)
		{
			// Only a raycast hit on this object's own collider reacts; stopping the running move
			// also breaks the up/down chain until scaleIckyUp restarts it.
			if (selectedObject == gameObject)
			{
				iTween.Stop(gameObject);
				scaleUpDown ();
			}
		}
	}
	
    void startMovingIdle()
    {
        moveIckyUp();

    }

    void moveIckyUp()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(ickyPos.x, ickyPos.y + 25, ickyPos.z), "time", 0.75f, "oncomplete", "moveIckyDown", "oncompletetarget", gameObject, "easetype", iTween.EaseType.linear));

    }

    void moveIckyDown()
    {
        iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(ickyPos.x, ickyPos.y, ickyPos.z), "time", 0.75f, "oncomplete", "moveIckyUp", "oncompletetarget", gameObject, "easetype", iTween.EaseType.linear));

    }

    void scaleUpDown()
    {
		// The int overload of Random.Range excludes its upper bound, so every clip can play; the
		// list needs at least one clip.
		audio.clip = _onTapSfx[UnityEngine.Random.Range(0,_onTapSfx.Count)];
		audio.Play();
        scaleIckyDown();

    }

    void scaleIckyDown()
    {        
        Vector3 targetScale = new Vector3(0.5f, 0.5f, 1f);
        iTween.ScaleTo(gameObject, iTween.Hash("scale", targetScale, "time", 0.25f, "oncomplete", "scaleIckyUp", "oncompletetarget", gameObject, "easetype", iTween.EaseType.linear));
    }

    void scaleIckyUp()
    {

        iTween.ScaleTo(gameObject, iTween.Hash("scale", ickyScale, "time", 0.25f, "oncomplete", "startMovingIdle", "oncompletetarget", gameObject, "easetype", iTween.EaseType.linear));

    }
}
