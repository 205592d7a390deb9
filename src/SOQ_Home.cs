/*
 * Builds one house from a randomly chosen home prefab, attaches a number prefab for the given
 * house number, and locates the door child. The number's offset comes from a table keyed by the
 * prefab variant, not by the house number. iTween then drives the home: moveHomeRightToLeft
 * scrolls it slowly and notifies a target, and endMovement pushes it to x -900.
 */
using System;
using UnityEngine;

public class SOQ_Home:MonoBehaviour {
		GameObject home,door;
		/// <summary>
		/// House number passed in; it picks the number prefab and is returned by getHomeNo.
		/// </summary>
		int homeNo;
	
		public SOQ_Home (int homeNo)
		{
				int homeAssetNum; 
				// Int Random.Range excludes its max, so the Truck and Monsters scrolling skins use
				// home2 to home4 and other skins home2 to home7.
				if (SOQ_MainGameController.skin == SOQ_Utils.SOQ_Skins.Truck_Scrolling) {
						homeAssetNum = UnityEngine.Random.Range (2, 5);
				} else if (SOQ_MainGameController.skin == SOQ_Utils.SOQ_Skins.Monsters_Scrolling) {
						homeAssetNum = UnityEngine.Random.Range (2, 5);
				} else {
						homeAssetNum = UnityEngine.Random.Range (2, 8);
				}
				string prefabname=SOQ_Utils.PREFEB_PATH+ "/home" + homeAssetNum;
				home = GameObject.Instantiate (LoadLocalGame.getAssetAccordingToAvailableResource(prefabname)) as GameObject;
				this.homeNo = homeNo;
				GameObject number= GameObject.Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource(SOQ_Utils.PREFEB_PATH + "/number"+homeNo)) as GameObject;
				// The number is parented to the home's first child so its local offset moves with
				// the house.
				number.transform.parent = home.transform.GetChild(0).transform;
				number.transform.localPosition = getNumberPosition (homeAssetNum);

				// GetComponentsInChildren includes the home root itself; the first transform whose
				// name contains Door wins, and door stays null if none matches.
				Transform[] trans = home.GetComponentsInChildren<Transform>();
				foreach (Transform tran in trans) {
						if (tran != null && tran.name.Contains("Door")) {
								door = tran.gameObject;
								break;
						}
				}
	}

		/// <summary>
		/// Looks up the number's local offset for a home variant under the current skin; the Truck
		/// and default tables add 10 to y, and the Monsters table does not. For example, Truck
		/// variant 3 gives (-22.8, 147.9, -1). Unlisted variants fall back to (-68, 127.1, -1).
		/// </summary>
		Vector3 getNumberPosition (int no)
		{
				float levelFloat = 10;
				if (SOQ_MainGameController.skin == SOQ_Utils.SOQ_Skins.Truck_Scrolling) {
						switch (no) {
						case 1:
								return new Vector3 (-68, 111.4958f+levelFloat, -1);
						case 2:
								return new Vector3 (6.103775f, 123+levelFloat, -1);
						case 3:
								return new Vector3 (-22.8f, 137.9f+levelFloat, -1);
						
						case 4:
								return new Vector3 (-45.1f, 135.03f+levelFloat, -1);
                                  
						case 5:
								return new Vector3 (6.3f, 123.23f+levelFloat, -1);
					
						case 6:
								return new Vector3 (-24.9f, 176+levelFloat, -1);
						
                            
						case 7:
								return new Vector3 (-49.8f, 139.9f+levelFloat, -1);
						
                            
						case 8:
								return new Vector3 (2.6f, 134.5f+levelFloat, -1);

						}
				} else  if (SOQ_MainGameController.skin == SOQ_Utils.SOQ_Skins.Monsters_Scrolling) {
						switch (no) {
			
						case 2:
								return new Vector3 (-80.93997f, 87.62193f, -1);
								
			
						case 3:
								return new Vector3 (-68.65732f, 124.9014f, -1);
						
			
						case 4:
								return new Vector3 (-40.10284f, 135.0357f, -1);
						}
				} else {
						switch (no) {
			
						case 1:
								return new Vector3 (-68, 117.1f+levelFloat, -1);
			
						case 2:
								return new Vector3 (-180.7f, 100.7f+levelFloat, -1);
			
						case 3:
								return new Vector3 (-22.8f, 137.9f+levelFloat, -1);
			
						case 4:
								return new Vector3 (-45.1f, 135.03f+levelFloat, -1);
			
						case 5:
								return new Vector3 (6.3f, 123.23f+levelFloat, -1);
			
						case 6:
								return new Vector3 (-24.9f, 176f+levelFloat, -1);
			
						case 7:
								return new Vector3 (-49.8f, 139.9f+levelFloat, -1);
			
						case 8:
								return new Vector3 (2.6f, 134.5f+levelFloat, -1);
			
						}
				}
				return new Vector3 (-68, 117.1f+levelFloat, -1);
		}
		

	public GameObject getHome ()
	{
		return home;
	}

		public int getHomeNo ()
		{
				return homeNo;
		}


	public GameObject getDoor ()
	{
		return door;
	}

	public void openDoor ()
	{
	
	}

	public void closeDoor ()
	{
				// Hides the door object, so the constructor must have found a door.
				door.SetActive(false);
	}

	public void endMovement (GameObject obj)
	{
		// Sends the home to x -900 in 2 s, keeping its y and z.
		iTween.MoveTo (home, 
			       iTween.Hash ("time", 2, 
			       "position", new Vector3 (-900, home.transform.position.y, home.transform.position.z), "easetype", iTween.EaseType.linear, "oncompletetarget", obj
		       ));
	}

		/// <summary>
		/// A 30 s linear scroll to xPosition; when it ends, iTween calls
		/// homeReachedAtLeftMostPosition on obj.
		/// </summary>
		public void moveHomeRightToLeft (GameObject obj, float xPosition)
		{
				iTween.MoveTo (home, 
						iTween.Hash ("time", 30, 
								"position", new Vector3 (xPosition, home.transform.position.y, home.transform.position.z), "easetype", iTween.EaseType.linear, "oncompletetarget", obj
										, "oncomplete", "homeReachedAtLeftMostPosition"));
		}
}
