/*
 * Animates one fish sprite. addFish picks one of four frame pairs at random and creates the sprite
 * as a child at the local origin. Update advances a tick fps times per second. On each tick,
 * checkAnimations holds the first frame while idle or alternates the pair while shaking; playShake
 * and stopShake only flip isIdle.
 */
using UnityEngine;

public class FishesMovement : MonoBehaviour 
{
	public string frame1 = "MemNum_fish_0000.png";  	  // The first frame of the animation
	public string frame2 = "MemNum_fish_0001.png";  	  // The second frame of the animation

	GameObject fish;										// the variable to store the fish gameobject
	int currentFrame;							// the currentFrame

	// Idle animation check
	bool isIdle = true;
	// currentImage
	string currentImage = "MemNum_fish_0000.png";

	/// <summary>
	/// The two arrays are paired by index, so firstFrames[i] always goes with secondFrames[i].
	/// </summary>
	string[] firstFrames = {"MemNum_fish_0000.png", "MemNum_fish_0002.png", "MemNum_fish_0008.png", "MemNum_fish_0004.png"};
	string[] secondFrames = {"MemNum_fish_0001.png", "MemNum_fish_0006.png", "MemNum_fish_0003.png", "MemNum_fish_0007.png"};
	
	int fps = 10;									// the intensity of speed

	void OnDisable()
	{
		// The material is detached before the instance is destroyed.
		Material mat = fish.renderer.material;
		fish.renderer.material = null;
		Destroy(mat);
	}
		
	void Start()
	{

	}
	
	public void addFish()
	{
		// The integer Range excludes its upper bound, so this gives 0 to 3, matching the four
		// pairs.
		int randomIndex = Random.Range(0, 4);
		frame1 = firstFrames[randomIndex];
		frame2 = secondFrames[randomIndex];
		currentImage = frame1;
		fish = fish.CreateSpriteWithFrameName("fish", frame1, "JWMatchingQuantities/Sprites/AllFishes", true);
		fish.SetShader("Unlit/ColorAdd");
		fish.renderer.material.color = new Color(1,1,1,1);
		fish.transform.parent = transform;
		fish.transform.localPosition = Vector3.zero;
	}

	public void playShake()
	{
		isIdle = false;
	}

	public void stopShake()
	{
		isIdle = true;
	}
	
	void Update()
	{
		// The tick is time times fps, truncated. At 1.25 seconds and fps 10 the tick is 12.
		// checkAnimations runs once per new tick even if several ticks passed since the last
		// frame.
		int animationFrame = (int)(Time.time * fps);
        if (animationFrame > currentFrame)
        {
            currentFrame = animationFrame;
            checkAnimations();
        }
	}

	void checkAnimations()
	{
		if(isIdle)
		{
			fish.SetSpriteFrameWithName(frame1);
		}
		else if(currentImage.Equals(frame1))
		{
			fish.SetSpriteFrameWithName(frame2);
			currentImage = frame2;
		}
		else
		{
			fish.SetSpriteFrameWithName(frame1);
			currentImage = frame1;
		}
	}
}
