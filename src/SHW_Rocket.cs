/*
 * Sets the rocket body and flame frames from a sprite sheet loaded into the shared frame cache in
 * Start. It then animates the flame and removes the sheet's frames in OnDisable.
 */
using UnityEngine;
using System.Collections.Generic;

public class SHW_Rocket : MonoBehaviour {
	public GameObject rocket;
	public GameObject rocketFire;
	string sheetName = "ShapeBuilding/FlyingObjects/Rocket/SHW_Rocket_data";

	// Use this for initialization
	void Start () {
		CCSpriteFrameCache.sharedSpriteFrameCache.addSpriteFramesWithFile(sheetName);
		Cocos2DExtensions.SetSpriteFrameWithName(rocket, "ShapeWorld_Tangram_Rocket01a.png", true);
		Cocos2DExtensions.SetSpriteFrameWithName(rocketFire, "ShapeWorld_Tangram_Rocket01b.png", true);
		// Each flame image is listed twice, so at a rate of 30 every image holds for two animation
		// ticks in the order b, b, c, c, d, d.
		List<string> frameNames = new List<string>();
		frameNames.Add("ShapeWorld_Tangram_Rocket01b.png");
		frameNames.Add("ShapeWorld_Tangram_Rocket01b.png");
		frameNames.Add("ShapeWorld_Tangram_Rocket01c.png");
		frameNames.Add("ShapeWorld_Tangram_Rocket01c.png");
		frameNames.Add("ShapeWorld_Tangram_Rocket01d.png");
		frameNames.Add("ShapeWorld_Tangram_Rocket01d.png");
		Cocos2DExtensions.AnimateWithFrames(rocketFire, frameNames, 30f, false, -1, null);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnDisable()
	{
		CCSpriteFrameCache.sharedSpriteFrameCache.RemoveAllSpriteFramesWithFile(sheetName);
	}
	void RemoveFlyingElement()
	{
		UnityEngine.Object.Destroy(this.gameObject);
	}
	void playRocketSound()
	{
		audio.Play ();
	}
}
