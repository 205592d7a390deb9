/*
 * Creates one bubble per entry of a list of fish counts, each with a randomly chosen fish type. It
 * places each bubble's root at a slot from a fixed layout for the total number of bubbles and
 * records that slot as the bubble's return position.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Linq;

public class SOQ_BubbleController:MonoBehaviour
{
	ArrayList bubbles;

		public SOQ_BubbleController (ArrayList bubblesData)
		{
				bubbles = new ArrayList();
				for (int i = 0; i < bubblesData.Count; i++) {
						// Entries must be boxed ints; the cast throws for any other element type.
						int noOfFishes = (int)bubblesData [i];

						SOQ_Bubble bubble = new SOQ_Bubble (noOfFishes, calculateFishType ());
			
						bubbles.Add (bubble);
						Vector3 position=getBubblePosition(bubblesData.Count,i);
						bubble.getBubble ().transform.parent.position = position;
						bubble.setInitialPosition (position);
				}
		}
		/// <summary>
		/// Rolls 0 to 2; a roll of 1 (one chance in three) yields a type id from 6 to 8, and any
		/// other roll yields one from 1 to 4.
		/// </summary>
		public static short calculateFishType()
		{

				int roll = UnityEngine.Random.Range (0, 3);
				bool isAllFish  =true;
				if(roll==1){
						isAllFish=false;
				}else{
						isAllFish=true;
				}
				if (isAllFish)return (short)UnityEngine.Random.Range (1, 5);
				else	return (short)UnityEngine.Random.Range (6, 9);
		}
	public ArrayList getBubbles ()
	{
		return this.bubbles;
	}

	public int getBubblesCount ()
	{
		return this.bubbles.Count;
	}

		/// <summary>
		/// Slots for 1 to 4 bubbles at z -100. For example, two bubbles sit at x plus and minus
		/// 200, y 90, and four alternate between y 180 and -35. Any other count gives the origin.
		/// </summary>
		private Vector3 getBubblePosition (int totalBubbles, int currentElement)
		{
				int zPosition = -100;
				switch (totalBubbles) {
				case 1:
						switch (currentElement) {
						case 0:
								return new Vector3 (0, 90, zPosition);
						}
						break;
				
				case 2:
						switch (currentElement) {
			
						case 0:
								return new Vector3 (-200, 90, zPosition);
			
						case 1:
								return new Vector3 (200, 90, zPosition);
			
						}
						break;
			
				case 3:
						switch (currentElement) {
			
						case 0:
								return new Vector3 (-360, 125, zPosition);
			
						case 1:
			
								return new Vector3 (0, 125, zPosition);
			
						case 2:
				
								return new Vector3 (360, 125, zPosition);
			
						}
						break;
				case 4:
						switch (currentElement) {
			
						case 0:
								return new Vector3 (-350, 180, zPosition);
			
						case 1:
								return new Vector3 (-82, -35, zPosition);
			
						case 2:
								return new Vector3 (166, 180, zPosition);
			
						case 3:
								return new Vector3 (404, -35, zPosition);
			
						}
						break;
					
				
				
				}
				return new Vector3 (0, 0, 0);
		}
}
