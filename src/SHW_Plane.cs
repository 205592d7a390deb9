/*
 * Shows a flying object that picks one of two looks at random, flies across to the mirror of its
 * starting x and then destroys itself. Its sprite frames are added to the shared cache in Start
 * and removed in OnDisable.
 */
using UnityEngine;
using System.Collections.Generic;

public class SHW_Plane : MonoBehaviour {
	const string dataFilePath = "ShapeBuilding/FlyingObjects/Plane/SHW_Flying_1_data";
    public GameObject planeMain;
	public GameObject planeFire;
	// Use this for initialization
	void Start () {
		CCSpriteFrameCache.sharedSpriteFrameCache.addSpriteFramesWithFile(dataFilePath);
		// Random.Range with ints excludes the upper bound, so this is 0 or 1. A value of 0
		// animates the flame with two frames; a value of 1 shows the balloon frames and plays the
		// balloon sound.
		int random = UnityEngine.Random.Range(0,2);
		if(random == 0) {
			Cocos2DExtensions.SetSpriteFrameWithName(planeFire, "ShapeWorld_Tangram_flyingCar01b.png", true);
			Cocos2DExtensions.SetSpriteFrameWithName(planeMain, "ShapeWorld_Tangram_flyingCar01a.png", true);
			List<string> frameNames = new List<string>();
			frameNames.Add("ShapeWorld_Tangram_flyingCar01b.png");
			frameNames.Add("ShapeWorld_Tangram_flyingCar01c.png");
			Cocos2DExtensions.AnimateWithFrames(planeFire, frameNames, 15f, false, -1, null);
		}
		else {
			Cocos2DExtensions.SetSpriteFrameWithName(planeFire, "ShapeWorld_Tangram_BalloonShip01.png", true);
			Cocos2DExtensions.SetSpriteFrameWithName(planeMain, "ShapeWorld_Tangram_flyingCar01c.png", true);

			{
			AudioClip air = Resources.Load("ShapeBuilding/Sounds/ShapeWorld_SFX_balloon") as AudioClip;
			audio.clip = air;
			audio.Play ();
			}
		}
		// The move is linear over 10 s to -x, so an object starting at x = 300 ends at x = -300.
		// iTween then calls animationended on this object.
		iTween.MoveTo(gameObject, iTween.Hash("x", transform.position.x * -1, "time", 10f, "easetype", "linear", "oncomplete", "animationended"));
	}

	public void animationended() {
		UnityEngine.Object.Destroy(this.gameObject);
    }

	void OnDisable()
	{
		CCSpriteFrameCache.sharedSpriteFrameCache.RemoveAllSpriteFramesWithFile(dataFilePath);
	}
	// Update is called once per frame
	void Update () {
	}
}
