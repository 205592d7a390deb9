/*
 * Runs a counting mini-game in one of two modes, chosen by the loaded question's Type. In
 * "Grouping" mode the player drags a bubble onto a single bus, and a drop is correct when the
 * bubble's fish count equals the bus's seat count. In the other mode the player drags buses onto
 * homes that scroll past, and a drop is correct when the home number equals the bus's seat count.
 * The three drag handlers share fingerIndex, so only one finger drives a drag, and keep the
 * dragged item in selectedBubble or selectedBus between events. When a question ends, Reset
 * destroys the scene objects, clears counters including the static bus totals on SOQ_SeaBus, and
 * loads a new level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SOQ_MainGameController : MonoBehaviour
{
	private SOQ_BubbleController bubbleController;
	private SOQ_SeaBus seaBus;
	private ArrayList seaBuses;
	private ArrayList homes;
	private SOQ_SeaBus selectedBus;
	/// <summary>
	/// Holds a bus that was dropped without matching any home. While it is non-null, drag begin in
	/// scrolling mode selects no new bus; reFitBubbleForScrollingMode clears it.
	/// </summary>
	private SOQ_SeaBus selectedBusTemp;
	/// <summary>
	/// Counts consecutive wrong home drops in scrolling mode; a correct drop sets it back to zero.
	/// </summary>
	private short noOfWrongsInARow = 0;
	private SOQ_Home selectedHome = null;
	/// <summary>
	/// Driver position captured after the -5 z shift at pickup; the return tween uses its y and
	/// adds the 5 back to z.
	/// </summary>
	private Vector3 busPickUpPosition;
	private GameObject background;
	private SOQ_Bubble selectedBubble;
	private SOQ_QuestionData questionData;
	private SOQ_ScoreController scoreController;
	private int levelNo;
	private int noOfAttempts;
	private int noOfCorrects;
	/// <summary>
	/// Index into questionData.noOnHomes of the last home spawned; -1 makes the first increment
	/// land on 0.
	/// </summary>
	private int lastHomeCreated = -1;
	private int requiredNo;
	/// <summary>
	/// Index of the finger that owns the current drag, or -1 when no drag is claimed.
	/// </summary>
	private int fingerIndex = -1;
	private CoreDataManager coreManager;
	private Hashtable allCategoriesCoreData;
	/// <summary>
	/// Seconds of no new drag before the first idle voice prompt, and the interval between repeats.
	/// </summary>
	private float idleVOTime=13f;  
	private GameObject bubbleParticlesObj;
	
	/// <summary>
	/// Static, so it is shared by every instance and survives Reset. It picks the level pool in
	/// loadGame and the return x of an unmatched bus.
	/// </summary>
	public static SOQ_Utils.SOQ_Skins skin = SOQ_Utils.SOQ_Skins.Monsters_Scrolling;		

	/// <summary>
	/// Loads the sprite frame files before Start so they are cached by the time loadGame creates
	/// objects; OnDestroy removes the same files.
	/// </summary>
	void Awake()
	{
		loadSpriteSheet();
	}
	
	void OnDestroy ()
	{
		unLoadSpriteSheet();
	}
	void Start()
	{
		SOQ_ScoreController.numberOfQuestionsPlayed = 0;
		SOQ_SoundManager.getSoundManager().initializeAudioSources();
		SOQ_SoundManager.getSoundManager().playBGM("Halloween_theme_01");	
		// Must run before loadGame, because SOQ_SeaBus.TotalBussesAdded indexes
		// questionData.answers when the first buses are spawned.
		resetCurrentLevelData();		
		loadGame();
	}	
	
	/// <summary>
	/// The FingerGestures events are static, so OnDisable removes exactly these handlers; otherwise
	/// the events would keep calling a disabled or destroyed controller.
	/// </summary>
	void OnEnable() {
		FingerGestures.OnFingerDragBegin += FingerGestures_OnFingerDragBegin;          
		FingerGestures.OnFingerDragMove += FG_OnFingerDragMove;
		FingerGestures.OnFingerDragEnd += FG_OnFingerDragEnd;
	}
	
	void OnDisable() {
		FingerGestures.OnFingerDragBegin -= FingerGestures_OnFingerDragBegin;          
		FingerGestures.OnFingerDragMove -= FG_OnFingerDragMove;
		FingerGestures.OnFingerDragEnd -= FG_OnFingerDragEnd;   
	}
	
	//==========================================START FINGER DRAG==========================================
	void FingerGestures_OnFingerDragBegin(int fingerIndex, Vector2 fingerPos, Vector2 delta) {
		// Every drag start restarts the idle timer, so the idle prompt only plays after idleVOTime
		// seconds with no new drag.
		CancelInvoke("playIdleVO");
		InvokeRepeating("playIdleVO",idleVOTime,idleVOTime);
		
		Debug.Log("FingerGestures_OnFingerDragBegin =>>>>>>>> enter ");
		// Claims the drag for this finger. A begin from a second finger returns here while the
		// first still owns the drag.
		if(this.fingerIndex == -1)
		{
			this.fingerIndex = fingerIndex;
		}
		else {
			return;
		}
		GameObject pickedObject = SOQ_Utils.pickObject(fingerPos);
		
		// Releases the claim when nothing was hit, so the next touch can start a drag.
		if(pickedObject == null)
		{
			this.fingerIndex = -1;
			return;
		}
		
		// Grouping mode only accepts objects whose upper-cased name contains BUBBLE. It matches
		// the picked object against each bubble's sprite and stops any iTween running on that
		// bubble's parent, so the tween does not fight the drag.
		if(questionData.Type.Equals("Grouping"))
		{
			if(!pickedObject.name.ToUpper().Contains("BUBBLE"))
			{
				this.fingerIndex = -1;
				return;
			}
			
			
			Debug.Log("==>>>>>>>>> mode 1 "); 
			for(int i=0;i< bubbleController.getBubblesCount();i++)
			{
				if(pickedObject == ((SOQ_Bubble)bubbleController.getBubbles()[i]).getBubble().gameObject)
				{
					SOQ_SoundManager.getSoundManager().playSoundEffect("Halloween_sfx_01_tap");
					selectedBubble = (SOQ_Bubble)bubbleController.getBubbles()[i];
					iTween.Stop(selectedBubble.getBubble().transform.parent.transform.gameObject);						
					break;
				}			
			}
		}
		else
		{
			// Scrolling mode only accepts a bus driver or one of its seats.
			if (!pickedObject.name.Contains("SeaBusDriver") && !pickedObject.name.Contains("SeaBusSeat"))
			{
				this.fingerIndex = -1;
				return;
			}
			
			Debug.Log("A");
			// While a previously unmatched bus is still flagged, a new pick is ignored, although
			// the finger stays claimed.
			if(selectedBusTemp == null)
			{
				Debug.Log("B");
				if (pickedObject.name.Contains("SeaBusDriver") || pickedObject.name.Contains("SeaBusSeat"))
				{
					Debug.Log("C");
					SOQ_SoundManager.getSoundManager().playSoundEffect("Halloween_sfx_01_tap");
					// A seat is a child of its driver, so the code climbs to the parent to compare
					// it with getBusDriver().
					if(pickedObject.name.Contains("SeaBusSeat")){
						pickedObject = pickedObject.transform.parent.gameObject;
						Debug.Log("D");
					}
					for(int i=0;i< seaBuses.Count;i++)
					{
						SOQ_SeaBus tempSeaBus = (SOQ_SeaBus)seaBuses[i];
						if(pickedObject == tempSeaBus.getBusDriver())
						{
							selectedBus = (SOQ_SeaBus)seaBuses[i];
							// Shifts the driver 5 units along -z for the drag. The return tween
							// adds the 5 back.
							selectedBus.getBusDriver().transform.position = new Vector3(selectedBus.getBusDriver().transform.position.x,selectedBus.getBusDriver().transform.position.y,selectedBus.getBusDriver().transform.position.z-5);
							Debug.Log("Seat count : " + selectedBus.getBusSeatsCount());
							busPickUpPosition = selectedBus.getBusDriver().transform.position;
							Debug.Log("Position : " + selectedBus.getBusDriver().transform.position.x +"," + selectedBus.getBusDriver().transform.position.y);
						}	
					}
				}
			}
		}
	}
	
	// ----------------------------------------------------------------------
	// Delegate called when a finger is dragging something
	// ----------------------------------------------------------------------
	
	void FG_OnFingerDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta) 
	{
		// Ignores moves from any finger other than the claimed one. While no drag is claimed,
		// fingerIndex is -1 and never matches.
		if(this.fingerIndex != fingerIndex)
		{
			
			return;
		}
		
		if(questionData.Type.Equals("Grouping"))
		{
			// Moves the bubble's parent so the whole group follows the finger, keeping the
			// bubble's current z so its depth is unchanged.
			if( selectedBubble.getBubble() != null)
			{
				Vector3 objectRealPosition = selectedBubble.getBubble().transform.position;
				Vector3 tempPosition = SOQ_Utils.getWorldPos(fingerPos);
				tempPosition.z = objectRealPosition.z;
				selectedBubble.getBubble().transform.parent.transform.position = tempPosition;
			}
		}
		else
		{
			// Puts the driver under the finger, keeping its lifted z.
			if( selectedBus.getBusDriver() != null)
			{
				Debug.Log("2");
                Vector3 objectRealPosition = selectedBus.getBusDriver().transform.position;
				Vector3 tempPosition = SOQ_Utils.getWorldPos(fingerPos);
				tempPosition.z = objectRealPosition.z;
				selectedBus.getBusDriver().transform.position = tempPosition;
				Debug.Log("3");
			}
		}
		
		Debug.Log("1"); 
	}
	
	// ----------------------------------------------------------------------
	// Delegate called when a finger drag ends
	// ----------------------------------------------------------------------
	
	void FG_OnFingerDragEnd(int fingerIndex, Vector2 fingerPos)
	{
		if(this.fingerIndex != fingerIndex)
		{
			return;
		}
		
		if(questionData.Type.Equals("Grouping"))
		{
			if(selectedBubble.getBubble() != null)
			{
		
				// A drop counts only in the bottom quarter of the screen, since touch y grows
				// upward from the bottom and the division is integer. For example, with a height
				// of 768, only y below 192 counts.
				if((Screen.height/4) > fingerPos.y)
				{		
					// noOfAttempts counts both right and wrong drops in the zone, so MaxQ caps the
					// total number of tries.
					noOfAttempts++;
					// On a match, the fishes ride into the bus, the bubble group is destroyed, and
					// the bus drives off to x -1600 with its run trigger set.
					if(selectedBubble.getumberOfFishes() == seaBus.getBusSeatsCount())
					{
						noOfCorrects++;
						AGGameState.AnimateStarFromPosition(seaBus.getBusDriver().transform.position);
						SOQ_SoundManager.getSoundManager().playSoundEffect("Halloween_sfx_04_right");
						scoreController.updateCategoryResultandSubType(seaBus.getBusSeatsCount(), true);
						seaBus.rideFishesInToSeaBus(selectedBubble);
						
						Destroy(selectedBubble.getBubble().transform.parent.gameObject);
						seaBus.moveBus(new Vector3(-1600,seaBus.getBusDriver().transform.position.y,seaBus.getBusDriver().transform.position.z),base.gameObject,"",1.5f,seaBus.getBusSeatsCount());
						seaBus.getAnimator().SetTrigger("run");
						ResetFingerIndex();
					}
					else
					{
						SOQ_SoundManager.getSoundManager().playSoundEffect("Monster_sfx_02_wrong");
						scoreController.updateCategoryResultandSubType(seaBus.getBusSeatsCount(), false);
						// Once attempts reach MaxQ, the bus leaves, the level result is
						// calculated, and Reset runs one second later.
						if(noOfAttempts >= questionData.MaxQ)
						{
							seaBus.moveBus(new Vector3(-1600,seaBus.getBusDriver().transform.position.y,seaBus.getBusDriver().transform.position.z),base.gameObject,"mode1WrongAtt",1f,seaBus.getBusSeatsCount());
							scoreController.calculateLevelResult();
							Invoke("Reset", 1f);
						}
					}
					
				}
				
				// Sends the bubble back with moveToInitialPosition and releases the finger claim.
				selectedBubble.moveToInitialPosition();
				ResetFingerIndex();
			}
			// Replaces the selection with a new SOQ_Bubble whatever the drop result was.
			selectedBubble = new SOQ_Bubble();
		}
		else
		{
			if(selectedBus.getBusDriver() != null)
			{
				bool killBus = false;
				// For each home, compares the distance from the finger's world position to the
				// home's centre with twice the collider's x extent, i.e. its full width. For
				// example, with extents.x 60 a drop within 120 units is close enough.
				int size = homes.Count;
				for(int i=0;i<size;i++)
				{
					SOQ_Home home = (SOQ_Home) homes[i];
					Vector3 homeObjectRealPosition = home.getHome().transform.position;
					Vector3 busTempPosition = SOQ_Utils.getWorldPos(fingerPos);
					float distance = Vector3.Distance(homeObjectRealPosition, busTempPosition); 
					float diameterOfDoor = (2.0f * home.getHome().gameObject.collider.bounds.extents.x); //diameter of a circular door
					if(distance <= diameterOfDoor)
					{
						// On a match, closeDoor is scheduled for one second later, the score is
						// updated, a replacement bus is requested for the same row, and the loop
						// breaks so only the first matching home counts.
						if(selectedBus.getBusSeatsCount() == home.getHomeNo())
						{
							AGGameState.AnimateStarFromPosition(home.getHome().transform.position );
							SOQ_SoundManager.getSoundManager().playSoundEffect("Halloween_sfx_04_right");
							selectedHome = home;
							
							Invoke("closeDoor",1f);
							selectedBus.moveBus(new Vector3(0,0,0),base.gameObject,"mode2EndMovement",1f,selectedBus.getBusSeatsCount());
							scoreController.updateCategoryResultandSubType(selectedBus.getBusSeatsCount(), true);
							// Destroyed is incremented before CheckForQuestionEnded compares it
							// with TotalBussesAdded. LoadNewBusAfterCalculation raises Added first
							// whenever answers remain, so the question only ends once every answer
							// has been used and every bus is gone.
							SOQ_SeaBus.TotalBussesDestroyed++;
							noOfWrongsInARow = 0;
							LoadNewBusAfterCalculation(selectedBus.getBusNo());
							CheckForQuestionEnded();
							ResetFingerIndex();
							killBus = true;
							break;
						}
						else
						{
							SOQ_SoundManager.getSoundManager().playSoundEffect("Monster_sfx_02_wrong");
							scoreController.updateCategoryResultandSubType(selectedBus.getBusSeatsCount(), false);
							selectedBus.NoOfWrongAttempts++;
							selectedBusTemp = selectedBus;
							noOfWrongsInARow++;
							CheckForQuestionEnded();
						}
					}
				}
				// An unmatched bus tweens back over 0.3 s to x 400 for the truck skin or x 440
				// otherwise, at the pickup y and its original z, then calls "test" on the driver.
				if(!killBus)
				{
					selectedBusTemp = selectedBus;
                    if (skin == SOQ_Utils.SOQ_Skins.Truck_Scrolling)
                    {
                        iTween.MoveTo(selectedBus.getBusDriver(), iTween.Hash("time", 0.3f, "position", new Vector3(400, busPickUpPosition.y, busPickUpPosition.z + 5),
                                                                 "easetype", iTween.EaseType.linear,"oncompletetarget",selectedBus.getBusDriver(),"oncomplete","test"));
                    }
                    else
                    {
                        iTween.MoveTo(selectedBus.getBusDriver(), iTween.Hash("time", 0.3f, "position", new Vector3(440, busPickUpPosition.y, busPickUpPosition.z + 5),
                                                                 "easetype", iTween.EaseType.linear,"oncompletetarget",selectedBus.getBusDriver(),"oncomplete","test"));
                    }
				}
			}
		}
	} // FG_OnFingerDragEnd() END......
	
	// ==========================================FINGER DRAG END==========================================
	
	void loadSpriteSheet(){
		// The same three paths are removed in unLoadSpriteSheet, so the two lists must stay in
		// step.
		CCSpriteFrameCache.sharedSpriteFrameCache.addSpriteFramesWithFile(SOQ_Utils.SPRITE_PATH+"/SOQCharactersSheet_data");
		CCSpriteFrameCache.sharedSpriteFrameCache.addSpriteFramesWithFile(SOQ_Utils.SPRITE_PATH+"/SOQBubblesAndSeaBus-data");
		CCSpriteFrameCache.sharedSpriteFrameCache.addSpriteFramesWithFile(SOQ_Utils.SPRITE_PATH+"/SOQNumbersAndHouse1to8-data");
	}
	void unLoadSpriteSheet(){
		CCSpriteFrameCache.sharedSpriteFrameCache.RemoveAllSpriteFramesWithFile(SOQ_Utils.SPRITE_PATH+"/SOQCharactersSheet_data");
		CCSpriteFrameCache.sharedSpriteFrameCache.RemoveAllSpriteFramesWithFile(SOQ_Utils.SPRITE_PATH+"/SOQBubblesAndSeaBus-data");
		CCSpriteFrameCache.sharedSpriteFrameCache.RemoveAllSpriteFramesWithFile(SOQ_Utils.SPRITE_PATH+"/SOQNumbersAndHouse1to8-data");
	}
	
						
	private void loadGame() {
		Debug.Log("Game loaded ");
		// Scrolling skins use level 12 or 25, because the integer Random.Range(0,2) gives 0 or 1.
		// Other skins get 1 to 11, since the upper bound is exclusive.
		if(skin == SOQ_Utils.SOQ_Skins.Car_Scrolling || skin == SOQ_Utils.SOQ_Skins.Truck_Scrolling || skin == SOQ_Utils.SOQ_Skins.Monsters_Scrolling)
		{
			int[] levels= {12,25};
			levelNo = levels[UnityEngine.Random.Range(0,2)];
		}
		else
		{
			levelNo = UnityEngine.Random.Range (1, 12);
		}
		
		questionData = new SOQ_QuestionData(levelNo,allCategoriesCoreData);
		// levelNo is replaced by the level the question data reports, which may differ from the
		// one requested.
		levelNo = questionData.getCurrentLevelNo();
		scoreController = new SOQ_ScoreController();
		selectedBubble = new SOQ_Bubble();
		
		// The question type picks both the background prefab and which setup runs.
		if(questionData.Type.Equals(SOQ_Utils.GAME_TYPE_GROUPING))
		{
			Debug.LogWarning("PREFEB_PATH : " + SOQ_Utils.PREFEB_PATH);
			background = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource(SOQ_Utils.PREFEB_PATH+"/Background")) as GameObject;
			loadBusAndBubbles();
		}
		else
		{
			background = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource(SOQ_Utils.PREFEB_PATH+"/BackgroundController")) as GameObject;
			loadHomesAndBuses();
		}
		
		Invoke("startingVO",0.5f);		
		
	}
	
	private void loadHomesAndBuses()
	{
		seaBuses = new ArrayList();
		homes = new ArrayList();
		
		// Creates a SOQ_NumberStatus for each option. Only the first NoOfBusAtATime options spawn
		// a bus, in row i+1, and the number shown on that bus comes from
		// answers[TotalBussesAdded], not from option i.
		for(int i=0;i<questionData.allQuestionOptionsInPlistAtLevel.Count;i++)
		{
			SOQ_NumberStatus numberStatus = new SOQ_NumberStatus(int.Parse(questionData.allQuestionOptionsInPlistAtLevel[i].ToString()),0,0);
			if(i < questionData.NoOfBusAtATime)
			{
				
				StartCoroutine(createBus((short)( i + 1), 0.0f,int.Parse(questionData.answers[SOQ_SeaBus.TotalBussesAdded].ToString()) ));
				numberStatus.IsNumberOnScreen = true;
				SOQ_SeaBus.TotalBussesAdded++;
			}
			numberStatus.print();
		}
		
		// The direct call places the first homes. The repeating call then adds a home every 7
		// seconds until CheckForQuestionEnded cancels it.
		createHome();
		
		float gap = 7.0f;
		InvokeRepeating( "createHome",  0.0f ,gap);
	}
	
	/// <summary>
	/// Waits for delay before building the bus, so it is only added to seaBuses after the wait. Its
	/// travel time is a random 2, 3 or 4.
	/// </summary>
	private IEnumerator createBus(short busNo,float delay,int displayedNo)
	{
		yield return new WaitForSeconds (delay); 
		SOQ_SeaBus seaBus = new SOQ_SeaBus(displayedNo, true,busNo,SOQ_BubbleController.calculateFishType(),false);
		seaBus.moveBus(new Vector3(0,0,0),base.gameObject,"mode2NormalMovement",UnityEngine.Random.Range(2,5),seaBus.getBusSeatsCount());
		seaBuses.Add(seaBus);
	}
	
	/// <summary>
	/// Walks noOnHomes in a cycle; for example, with 3 numbers the index runs 0, 1, 2, 0. With no
	/// homes present it creates two, at x 0 and x 500 with targets -2220.32 and -1720.32; otherwise
	/// it adds one home that moves to -900.
	/// </summary>
	private void createHome()
	{
		lastHomeCreated++;
		if(lastHomeCreated >= questionData.noOnHomes.Count)
		{
			lastHomeCreated = 0;
		}
		if(homes.Count == 0)
		{
			SOQ_Home home = new SOQ_Home(int.Parse(questionData.noOnHomes[lastHomeCreated].ToString()));
			home.getHome().transform.position = new Vector3(0,home.getHome().transform.position.y,home.getHome().transform.position.z);
			home.moveHomeRightToLeft(base.gameObject,-2220.32f);
			homes.Add(home);
			lastHomeCreated++;
			if(lastHomeCreated >= questionData.noOnHomes.Count)
			{
				lastHomeCreated = 0;
			}
			
			home = new SOQ_Home(int.Parse(questionData.noOnHomes[lastHomeCreated].ToString()));
			home.getHome().transform.position = new Vector3(500,home.getHome().transform.position.y,home.getHome().transform.position.z);
			home.moveHomeRightToLeft(base.gameObject,-1720.32f);
			homes.Add(home);
		}
		else
		{
			SOQ_Home home = new SOQ_Home(int.Parse(questionData.noOnHomes[lastHomeCreated].ToString()));
			home.moveHomeRightToLeft(base.gameObject,-900f);
			homes.Add(home);
		}
	}
	
	/// <summary>
	/// Takes the first NumberOfGroupsAtATime groups, and the first of them becomes requiredNo. That
	/// number is removed and put back either at the end or at a random index below Count, which is
	/// never the end. For example, [3,5,2] yields [5,2,3], [3,5,2] or [5,3,2].
	/// </summary>
	private void loadBusAndBubbles()
	{
		ArrayList reqNumbers = new ArrayList();
		
		for(int i = 0;i < questionData.NumberOfGroupsAtATime;i++)
		{
			reqNumbers.Add(questionData.availableGroups[i]);
		}
		
		int requiredNoTemp = (int)reqNumbers[0];
		requiredNo = requiredNoTemp;
		reqNumbers.RemoveAt(0);
		if(UnityEngine.Random.Range(0,2) == 0)
		{
			reqNumbers.Add(requiredNoTemp);
		}		
		else
		{
			reqNumbers.Insert(UnityEngine.Random.Range(0,reqNumbers.Count),requiredNoTemp);
		}
		
		bubbleController = new SOQ_BubbleController(reqNumbers);	
		
		// The bus's seat count comes from availableGroups[0], the same value as requiredNo, so
		// only the bubble holding that many fishes matches.
		seaBus = new SOQ_SeaBus(int.Parse(questionData.availableGroups[0].ToString()),false,-1,SOQ_BubbleController.calculateFishType(),questionData.ShowReferent);
		seaBus.moveBus(new Vector3(0,0,0),base.gameObject,"comingIn",1,seaBus.getBusSeatsCount());
	}
	
	/// <summary>
	/// Reuses the freed row number, and only spawns while unused answers remain.
	/// </summary>
	private void LoadNewBusAfterCalculation(int busRowNo)
	{
		if(SOQ_SeaBus.TotalBussesAdded < questionData.answers.Count )
		{
		  StartCoroutine(createBus((short)busRowNo, 1f,int.Parse(questionData.answers[SOQ_SeaBus.TotalBussesAdded].ToString()) ));
		  SOQ_SeaBus.TotalBussesAdded++;
		}
	}
	
	private void resetCurrentLevelData()
	{
		Debug.Log("resetCurrentLevelDatat() ");
		// Cancelling here keeps Reset from stacking a second idle repeat when startingVO starts
		// one again.
		CancelInvoke("playIdleVO");
		noOfAttempts = 0;
		noOfCorrects = 0;
		
		lastHomeCreated = -1;		
		SOQ_SeaBus.TotalBussesAdded = 0;
		SOQ_SeaBus.TotalBussesDestroyed = 0;
		noOfWrongsInARow = 0;		
		
		seaBus = null;
		selectedBus = null;
		selectedBusTemp = null;
		bubbleParticlesObj = null;
		fingerIndex = -1;
	}
	
	public void Reset()
	{
		// Destroying runs first because it still reads the old questionData and bubbleController
		// to know which objects exist. loadGame then builds new ones.
		DestroyAllGameObjects();
		resetCurrentLevelData();
		loadGame();
	}
	
	private void DestroyAllGameObjects()
	{
		
		if(bubbleParticlesObj != null)
		{
			Destroy(bubbleParticlesObj);
			bubbleParticlesObj = null;
		}
		
		if(questionData.Type.Equals("Grouping"))
		{
			// The lists themselves are not cleared here; loadHomesAndBuses and loadBusAndBubbles
			// create new ones on the next load.
			for(int i=0;i< bubbleController.getBubblesCount();++i)
			{
				GameObject bubble = ((SOQ_Bubble) bubbleController.getBubbles()[i]).getBubble();
				if(bubble != null)
				{
					Destroy(bubble.transform.parent.transform.gameObject );
				}
			}
			Destroy(seaBus.getBusDriver());
			Destroy(background);
			
		}
		else
		{
			for(int i=0;i<homes.Count;i++)
			{
				if( ((SOQ_Home)homes[i]).getHome() != null )
				{
				     Destroy( ((SOQ_Home)homes[i]).getHome() );
				}
			}
			
			for(int i=0;i<seaBuses.Count;i++)
			{
				if(((SOQ_SeaBus)seaBuses[i]).getBusDriver() != null)
				{
				     Destroy(((SOQ_SeaBus)seaBuses[i]).getBusDriver());
				}
			}
			
			if( selectedBubble.getBubble() != null && selectedBubble.getBubble().transform.parent.gameObject != null)
			{
				Destroy(selectedBubble.getBubble().transform.parent.gameObject);
			}
			Destroy(background);
		}
	}
	
	private void stopParticleLoop()
	{
		if(bubbleParticlesObj != null)
		{
			bubbleParticlesObj.GetComponent<ParticleSystem>().loop = false;
		}
	}
	
	private void CheckForQuestionEnded()
	{
		// Stops home spawning and resets one second later.
		if(SOQ_SeaBus.TotalBussesAdded == SOQ_SeaBus.TotalBussesDestroyed)
		{
			Debug.Log ("Q U E S T I O N    E N D E D");
			CancelInvoke("createHome");
			Invoke ("Reset",1f);
		}
	}
	
	private void ResetFingerIndex()
	{
		fingerIndex = -1;
	}
	
	#region Call Back Functions
	
	public void homeReachedAtLeftMostPosition()
	{
		// Removes from the front, relying on homes reaching the left edge in the order they were
		// created.
		Destroy(((SOQ_Home)homes[0]).getHome());
		homes.RemoveAt(0);
	}
	
	private void closeDoor()
	{
		if(bubbleParticlesObj != null)
		{
			Destroy(bubbleParticlesObj);
			bubbleParticlesObj = null;
		}
		selectedHome = null;
	}
	
	public void runBusIdleAnimation()
	{
		seaBus.getAnimator().SetTrigger("idle");
	}
	
	public void questionEnded()
	{
		Reset ();
	}
	
	/// <summary>
	/// Called back after an unmatched bus returns. It refills and closes the bus, then clears
	/// selectedBusTemp so a new bus can be picked.
	/// </summary>
	public void reFitBubbleForScrollingMode()
	{
		selectedBusTemp.rideFishesInToSeaBusMode2(selectedBubble);
		selectedBusTemp.runAnimationOnAllSeats("close");
		selectedBusTemp = null;
		ResetFingerIndex();
	}
	
	#endregion
	
	#region VO
	
	void playIdleVO()
	{
		if(questionData.Type.Equals("Grouping"))
		{
			if(UnityEngine.Random.Range(0,2)==0)
			{
			}
		}else
		{
			SOQ_SoundManager.getSoundManager().playInstructionVoiceOversWithDelay(new string[] {"counting_fish_todo_7_A"},0f);
		}
	}
	
	void startingVO()
	{
		if(questionData.Type.Equals("Grouping"))
		{
			if(skin == SOQ_Utils.SOQ_Skins.Monsters_NonScrolling)
			{
			   // Only the Monsters_NonScrolling skin speaks in Grouping mode; requiredNo 1 picks
			   // "word_number" and any other value picks "word_numbers".
			   SOQ_SoundManager.getSoundManager().playInstructionVoiceOversWithDelay(new string[] {"drag_the","PD_number_"+requiredNo,requiredNo == 1?"word_number":"word_numbers"},0f);
			}
			
		}
		else
		{
			SOQ_SoundManager.getSoundManager().playInstructionVoiceOversWithDelay(new string[] {"counting_fish_todo_7_A"},0f);
		}
		InvokeRepeating("playIdleVO",idleVOTime,idleVOTime);
	}
	
	void playBubbleParticleSound() 
	{
	}
	
	#endregion
}
