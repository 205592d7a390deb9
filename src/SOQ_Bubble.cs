/*
 * Builds one bubble from the Bubble prefab and fills it with randomly chosen fish or seat prefabs
 * for the current skin, placing each one by a fixed layout table keyed by how many fish share the
 * bubble. The prefab's first child is the visible bubble with its Animator, and the second child
 * holds the fish, so everything moves with the prefab root. Movement acts on that root:
 * setInitialPosition must store a target before moveToInitialPosition tweens the root back to it,
 * while moveBackToBus tweens it onto a sea bus driver instead.
 */
using System;
using UnityEngine;
using System.Collections;

public class SOQ_Bubble:MonoBehaviour {
		/// <summary>
		/// Visible bubble, child 0 of the instantiated prefab; its parent is the root that the move
		/// methods tween.
		/// </summary>
		GameObject bubble;
		/// <summary>
		/// Instantiated fish objects in creation order, so index i matches layout slot i from
		/// getFishPositionInBubble.
		/// </summary>
		ArrayList fishes;
		/// <summary>
		/// Target for moveToInitialPosition; it stays zero until setInitialPosition is called.
		/// </summary>
		Vector3 bubbleInitialPosition;
		Animator bubbleAnimator;
	
		public SOQ_Bubble (int noOfFishes,short fishId){
		GameObject bubbleTemp =GameObject.Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource (SOQ_Utils.PREFEB_PATH + "/Bubble")) as GameObject;
				bubble = bubbleTemp.transform.GetChild (0).gameObject;
		bubbleAnimator = bubble.GetComponent<Animator> ();
				GameObject bubbleFishParent = bubbleTemp.transform.GetChild (1).gameObject;
		// Bubbles holding one to three fish shrink to 70 percent, with the z scale set to 0.
		if (noOfFishes == 1 || noOfFishes == 2 || noOfFishes == 3)
			bubble.transform.localScale = new Vector3 (0.7f, 0.7f, 0.0f);
				fishes = new ArrayList();
		for (int i = 0; i < noOfFishes; i++) {
				GameObject bubbleFishTemp  = null;
						// Random.Range with ints excludes its max, so Car picks SeaBusSeat1 to 8,
						// Boat SeaBusSeat1 to 4, AirPlane Cutefish_1 to 5 and Monsters
						// Purple_Cutefish_1 to 3, chosen anew for each fish.
						if (SOQ_MainGameController.skin == SOQ_Utils.SOQ_Skins.Car_NonScrolling) {
								bubbleFishTemp = GameObject.Instantiate (LoadLocalGame.getAssetAccordingToAvailableResource (SOQ_Utils.PREFEB_PATH + "/SeaBusSeat" 
					+ UnityEngine.Random.Range (1, 9))) as GameObject;
						} else if (SOQ_MainGameController.skin == SOQ_Utils.SOQ_Skins.Boat_NonScrolling) {
								bubbleFishTemp = GameObject.Instantiate (LoadLocalGame.getAssetAccordingToAvailableResource (SOQ_Utils.PREFEB_PATH + "/SeaBusSeat" 
					+ UnityEngine.Random.Range (1, 5))) as GameObject;
						} else if (SOQ_MainGameController.skin == SOQ_Utils.SOQ_Skins.AirPlane_NonScrolling) {
								bubbleFishTemp = GameObject.Instantiate (LoadLocalGame.getAssetAccordingToAvailableResource (SOQ_Utils.PREFEB_PATH + "/Cutefish_"
					+ UnityEngine.Random.Range (1, 6))) as GameObject;
						} else if (SOQ_MainGameController.skin == SOQ_Utils.SOQ_Skins.Monsters_NonScrolling) {
								bubbleFishTemp = GameObject.Instantiate (LoadLocalGame.getAssetAccordingToAvailableResource (SOQ_Utils.PREFEB_PATH + "/Purple_Cutefish_"
					+ UnityEngine.Random.Range (1, 4))) as GameObject;
						}

						Debug.Log ("Fish Path1:  "+SOQ_Utils.PREFEB_PATH+"/"+bubbleFishTemp);
						// Parenting under the fish holder makes the layout offset local to the
						// bubble, so the fish follow every tween of the root.
						bubbleFishTemp.transform.parent = bubbleFishParent.transform;
												bubbleFishTemp.transform.localPosition = getFishPositionInBubble (noOfFishes, i);
												fishes.Add (bubbleFishTemp);
						
				}
		}

		public SOQ_Bubble ()
		{
		}


		/// <summary>
		/// Maps a FishType id to a name string; any id outside the listed cases falls through to
		/// the same name as GREEN_SQUID.
		/// </summary>
		public static string getFishName (short id)
		{
		SOQ_Utils.FishType type = (SOQ_Utils.FishType)id;
		switch (type) {
				
		case SOQ_Utils.FishType.BLUE_FISH:
			return "SOQ_BlueFish";
		case SOQ_Utils.FishType.GREEN_FISH:
			return "SOQ_GreenFish";

		case SOQ_Utils.FishType.YELLOW_FISH:
			return "SOQ_YellowFish";

		case SOQ_Utils.FishType.PURPLE_FISH:
			return "SOQ_PurpleFish";

		case SOQ_Utils.FishType.PINK_FISH:
			return "SOQ_PinkFish";

		case SOQ_Utils.FishType.BLUE_SQUID:
			return "SOQ_BlueSquid";

		case SOQ_Utils.FishType.PURPLE_SQUID:
			return "SOQ_PurpleSquid";

		case SOQ_Utils.FishType.YELLOW_SQUID:
			return "SOQ_YellowSquid";

		case SOQ_Utils.FishType.GREEN_SQUID:
			return "SOQ_GreenSquid";
		}
		return "SOQ_GreenSquid";
	}

		

	public Animator getAnimator ()
	{
		return bubbleAnimator;
	}
	
	public void setInitialPosition (Vector3 position)
	{
		bubbleInitialPosition = position;
	}

	public GameObject getBubble ()
	{
		return bubble;
	}

	public ArrayList getFishes ()
	{
		return fishes;
	}

	/// <summary>
	/// Counts the fish actually created, which equals the noOfFishes passed to the building
	/// constructor.
	/// </summary>
	public int getumberOfFishes ()
	{
		return fishes.Count;
	}
		
		/// <summary>
		/// Tweens the prefab root, not the bubble sprite, back to the stored initial position over
		/// 0.5 s linearly; the null check skips bubbles built with the empty constructor, whose
		/// bubble is never set.
		/// </summary>
		public void moveToInitialPosition ()
		{
				if (bubble != null) {
						iTween.MoveTo (bubble.transform.parent.transform.gameObject, iTween.Hash ("time", 0.5f, "position", bubbleInitialPosition, "easetype", iTween.EaseType.linear,
																"oncompletetarget", bubble));
				}
		}

		/// <summary>
		/// Moves the root onto the driver in 0.3 s; on completion iTween calls a method named test
		/// on the driver object, and SOQ_LiveSeaBus.test in turn asks the game controller to refit
		/// bubbles.
		/// </summary>
		public void moveBackToBus (SOQ_SeaBus seaBus)
		{
				
				iTween.MoveTo (bubble.transform.parent.transform.gameObject, 
						iTween.Hash ("time", 0.3f,
								"position",seaBus.getBusDriver().transform.position,"easetype",iTween.EaseType.linear,
								"oncompletetarget",seaBus.getBusDriver(),"oncomplete","test"
						));
				
		}

		/// <summary>
		/// Returns a fish's local offset inside a bubble from fixed tables for 1 to 10 fish, and
		/// every entry uses z 5. For example, 3 fish form a triangle at (-65,-25), (0,50) and
		/// (65,-25), and 4 fish form a 2x2 grid at x -50/62 and y 55/-40. A count above 10, or an
		/// index past the count, breaks out and yields the origin.
		/// </summary>
		private Vector3 getFishPositionInBubble (int totalFishes, int currentElement)
		{
				int zPosition = 5;
				switch (totalFishes) {
				case 1:
						switch (currentElement) {
						case 0:
								return new Vector3 (0, 0, zPosition);
						
						}
						break;
				case 2:
						switch (currentElement) {
						case 0:
								return new Vector3 (-60, 0, zPosition);
			
						case 1:
								return new Vector3 (60, 0, zPosition);
				
						}
						break;

				case 3:
						switch (currentElement) {
			
						case 0:
				
								return new Vector3 (-65, -25, zPosition);
			
						case 1:
				
								return new Vector3 (0, 50, zPosition);
			
						case 2:
				
								return new Vector3 (65, -25, zPosition);
			
						}
						break;
				
				case 4:
						switch (currentElement) {
			
						case 0:
				
								return new Vector3 (-50, 55, zPosition);
			
						case 1:
				
								return new Vector3 (62, 55, zPosition);
			
						case 2:
								return new Vector3 (-50, -40, zPosition);
			
						case 3:
								return new Vector3 (62, -40, zPosition);
			
						}
						break;
				case 5:
						switch (currentElement) {
			
						case 0:
				
								return new Vector3 (-78, 65, zPosition);
			
						case 1:
				
								return new Vector3 (84, 65, zPosition);
				
						case 2:
				
								return new Vector3 (5, 0, zPosition);
			
						case 3:
				
								return new Vector3 (-78, -42, zPosition);
			
						case 4:
								return new Vector3 (84, -42, zPosition);
							
			
						}
						break;
			
				
				// Six fish: two rows of three at x -83, 0 and 83, with y at plus and minus 43.
				case 6:
						switch (currentElement) {
			
						case 0:
				
								return new Vector3 (-83, 43, zPosition);
			
						case 1:
				
								return new Vector3 (0, 43, zPosition);
			
						case 2:
				
								return new Vector3 (83, 43, zPosition);
			
						case 3:
				
								return new Vector3 (-83, -43, zPosition);
			
						case 4:
				
								return new Vector3 (0, -43, zPosition);
			
						case 5:
				
								return new Vector3 (83, -43, zPosition);
			
						}
						break;
			
				case 7:
						switch (currentElement) {
			
						case 0:
				
								return new Vector3 (-83, 63, zPosition);
			
						case 1:
				
								return new Vector3 (0, 63, zPosition);
			
						case 2:
				
								return new Vector3 (83, 63, zPosition);
			
						case 3:
				
								return new Vector3 (0, 0, zPosition);
			
						case 4:
				
								return new Vector3 (-83, -63, zPosition);
			
						case 5:
				
								return new Vector3 (0, -63, zPosition);
			
						case 6:
				
								return new Vector3 (83, -63, zPosition);
			
						}
						break;
			
				case 8:
						switch (currentElement) {
			
						case 0:
								return new Vector3 (-83, 63, zPosition);
			
						case 1:
				
								return new Vector3 (0, 63, zPosition);
			
						case 2:
								return new Vector3 (83, 63, zPosition);
			
						case 3:
								return new Vector3 (-40, 0, zPosition);
			
						case 4:
								return new Vector3 (40, 0, zPosition);
			
						case 5:
								return new Vector3 (-83, -63, zPosition);
			
						case 6:
								return new Vector3 (0, -63, zPosition);
			
						case 7:
								return new Vector3 (83, -63, zPosition);
			
						}
						break;
			
				
				case 9:
						switch (currentElement) {
			
						case 0:
								return new Vector3 (-83, 63, zPosition);
			
						case 1:
								return new Vector3 (0, 63, zPosition);
			
						case 2:
								return new Vector3 (83, 63, zPosition);
			
						case 3:
								return new Vector3 (-83, 0, zPosition);
			
						case 4:
								return new Vector3 (0, 0, zPosition);
			
						case 5:
								return new Vector3 (83, 0, zPosition);
			
						case 6:
								return new Vector3 (-83, -63, zPosition);
			
						case 7:
								return new Vector3 (0, -63, zPosition);
			
						case 8:
								return new Vector3 (83, -63, zPosition);
			
						}
						break;
			
				// Ten fish: rows of four, two and four, with the middle row at x -35 and 27.
				case 10:
						switch (currentElement) {
			
						case 0:
								return new Vector3 (-95, 75, zPosition);
			
						case 1:
								return new Vector3 (-35, 75, zPosition);
						case 2:
								return new Vector3 (27, 75, zPosition);
						case 3:
								return new Vector3 (91, 75, zPosition);
						case 4:
								return new Vector3 (-35, 3, zPosition);
						case 5:
								return new Vector3 (27, 3, zPosition);
						case 6:
								return new Vector3 (-95, -60, zPosition);
						case 7:
								return new Vector3 (-35, -60, zPosition);
						case 8:
								return new Vector3 (27, -60, zPosition);
					
						case 9:
								return new Vector3 (91, -60, zPosition);
			
						}
						break;
			
				

				}
			
				return new Vector3 (0, 0, 0);
				
		}
}
