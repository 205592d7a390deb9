/*
 * Runs the drag-and-drop part of a jigsaw question: shapes handed in by the game manager are
 * copied into a row, and the player drags each copy onto its same-named target. CreateShapes
 * builds the row and turns on touch and matching; the drag handlers move one picked copy at a
 * time, and Update snaps it onto a target once it is close enough. When every shape is placed,
 * Update reports to the game manager, and QuestionCompleted resets all state and later asks the
 * manager for the next question, which calls CreateShapes again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class SHW_JG_InterfaceObjects : SampleBase
{
	
	public GameObject SHAPE_TEXT;//new
	public bool IsTouchEnable;
	#region boundingBoxVariables
	
	private bool CHECKFORCOMPLETEION;
	private int totalCorrectMoved;
	#endregion
	/// <summary>
	/// -1 means no drag is in progress; otherwise it holds the finger that owns the drag.
	/// </summary>
	private int dragFingerIndex = -1;
	public GameObject currentSelectedObject;
	private Vector3 oldPosition;
	private ArrayList orignalShapes;
	#region shapeMembers
	private ArrayList currentShapeToMatch;
	private int totalShapes;
	public string currentShapeName { get; set; }
	#endregion
	private SHW_JG_GameManager gameManager;
	//Placeholder of Audio
	public AudioClip LevelCompletion;
	public AudioClip CorrectShapePlacementSound;
	//END

	public AudioSource _batParticleSfx;
	private int _totalAttempts;

	void OnEnable() 
	{
		FingerGestures.OnFingerDragBegin += FingerGestures_OnFingerDragBegin;
		FingerGestures.OnFingerDragMove += FingerGestures_OnFingerDragMove;
		FingerGestures.OnFingerDragEnd += FingerGestures_OnFingerDragEnd;
	}

	void OnDisable()
	{
		FingerGestures.OnFingerDragBegin -= FingerGestures_OnFingerDragBegin;
		FingerGestures.OnFingerDragMove -= FingerGestures_OnFingerDragMove;
		FingerGestures.OnFingerDragEnd -= FingerGestures_OnFingerDragEnd;
	}
	void Start ()
	{
	}
		
	// Update is called once per frame
	void Update ()
	{
		// A copy matches the first target within half the target's x-extent, measured in x and y
		// only; e.g. an extent of 80 allows 40 units.
		if(CHECKFORCOMPLETEION && currentSelectedObject != null && currentShapeToMatch.Count > 0)
		{
			foreach (GameObject obj in currentShapeToMatch)
			{
				float allowedOffset = obj.renderer.bounds.extents.x /2;
				
				if(Vector2.Distance(currentSelectedObject.transform.position , obj.transform.position) <= allowedOffset)
				{
					// Resetting the drag finger here makes the later drag-end event skip the
					// snap-back for the destroyed copy.
					dragFingerIndex = -1;
					obj.renderer.material = currentSelectedObject.renderer.material;
					
					Destroy (currentSelectedObject);

					currentSelectedObject = null;
					
					obj.SetActive(true);
					totalCorrectMoved++;
					audio.Play();
					if(totalCorrectMoved == totalShapes)
					{
						// Show result
						bool showfinalResult = gameManager.showResult();
						gameManager.SetMenuButtonStat(false);
						if(showfinalResult)
						{
							GameObject tempObj = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("JigSaw/BatParticleHalloween")) as GameObject;
							tempObj.transform.position = new Vector3(-640,45,-200);
							Destroy(tempObj, LevelCompletion.length);
							AGGameState.AnimateStarFromPosition(new Vector3(0f, 125f, 0f));
						}
						
						_batParticleSfx.loop = true;
						_batParticleSfx.Play();
						audio.clip = LevelCompletion;
						audio.Play();

						Invoke ("QuestionCompleted",1f);
						
						// The question counts as solved when drags number at most twice the
						// shapes; with 4 shapes, 8 drags still pass.
						gameManager.UpdateCoreData(currentShapeName, _totalAttempts <= totalShapes*2 ? true : false);
					}
					//remove from orignal shapes
					orignalShapes.Remove(obj);
					break;
				}
			}
		}
		
	}

	public void QuestionCompleted()
	{
		_batParticleSfx.loop = false;
		_batParticleSfx.Stop();
		// Once QuestionPlayed reaches this value the next game loads instead, and none of the
		// reset below runs.
		if (gameManager.QuestionPlayed >= 300000000)
			{
				AGGameState.loadNextGameInLoop(AGGameIndex.k_Jigsaw);
				return;	
			}	
		
		//Clear ALL DATA
		IsTouchEnable = false;
		
		CHECKFORCOMPLETEION = false;
		totalCorrectMoved = 0;
		totalShapes = 0;
		
		dragFingerIndex = -1;
		currentSelectedObject = null;
		oldPosition = new Vector3(0,0,0);
		orignalShapes.Clear();
		currentShapeToMatch.Clear();
		// Resetting here keeps the leftward shift made by the next CreateShapes from piling onto
		// this one.
		transform.localPosition = new Vector3(0,0,-50);
		
		Invoke ("SendMessageToManager", 1.4f);
		gameManager.playAnimationEndOfLayer3();
		GameObject bgObject = GameObject.Find("Backgrounds");
		bgObject.SendMessage("QuestionCompleteAnimation");

	}

	public void SendMessageToManager()
	{
		//Load another level
		gameManager.LoadNextLevel();
	}
	/** Create shapes from UnityGameObject and set their position
	 */
	public void CreateShapes(ArrayList shapesArray, ArrayList shapesScale)
	{
		audio.clip = CorrectShapePlacementSound;
		_totalAttempts = 0;
		RU_Helper.Shuffle(shapesArray);
		totalShapes = shapesArray.Count;
		orignalShapes = shapesArray;
		
		currentShapeToMatch = new ArrayList();
		
		
		Vector3 pos = new Vector3(0f, 50f, 0f);
		pos = Cocos2DExtensions.Cocos2dToUnity(pos);

		float shapeWidth = 0f;
		float horGap = 2f;
		for(int i=0;i<shapesArray.Count;i++)
		{
			GameObject originalPrefab = shapesArray[i] as GameObject;
			GameObject obj = Instantiate (originalPrefab) as GameObject;
			obj.SetShader("Transparent/Unlit");
			
			Vector3 shapePosition;
			if (i == 0)
			{
				// Placement uses the unscaled extent before the copy shrinks to a third; e.g.
				// extents 90 then 60 give x 90 and 150, with the running width reaching 120 then
				// 170.
				shapePosition = new Vector3(obj.renderer.bounds.extents.x, pos.y, 0);
			}
			else
			{
				shapePosition = new Vector3(shapeWidth + obj.renderer.bounds.extents.x/2, pos.y, 0);
			}
			shapeWidth =  shapePosition.x + (obj.renderer.bounds.extents.x/3);
			obj.transform.parent = transform;
			obj.transform.localPosition = shapePosition;
			obj.SetActive(true);
			
			Color objColor = obj.renderer.material.color;
			objColor.a = 1.0f;
			obj.renderer.material.color = objColor;
			
			Vector3 orignalScale = obj.transform.localScale;
			obj.transform.localScale = new Vector3(orignalScale.x/3, orignalScale.y/3, 1);
		}

		if (shapesArray.Count > 0)
		{
			Vector3 interfacePosition = transform.localPosition;
			// Shifts the whole row left by half its running width plus 40.
			interfacePosition.x -= (shapeWidth/2 + 40);
			transform.localPosition = interfacePosition;
		}

		IsTouchEnable = true;
		CHECKFORCOMPLETEION = true;
	}
	
	#region ShapeToMatchMethods
	// based on name add GameObject
	private void SetCurrentShapesToMatchOfID(string shapeID)// like R1, cross,etc
	{
		
		currentShapeToMatch.Clear();
		foreach(GameObject go in orignalShapes)
		{
			if (go.name == shapeID)
			{
				currentShapeToMatch.Add(go);
			}
		}
	}
	#endregion
	
/*********************
 * FingerGestures_Methods
 * */
	private void FingerGestures_OnFingerDragBegin(int fingerIndex,Vector2 fingerPos,Vector2 startPos)
	{
		if(dragFingerIndex == -1 && IsTouchEnable == true){
			currentSelectedObject = PickObject(fingerPos);
			// Only direct children, the copies made by CreateShapes, can be dragged; each drag
			// start counts as an attempt.
			if(currentSelectedObject != null && currentSelectedObject.transform.parent == transform){
				_totalAttempts++;
				dragFingerIndex = fingerIndex;
				oldPosition = currentSelectedObject.transform.position;
				currentSelObjScale = currentSelectedObject.transform.localScale;
				// Tripling the scale undoes the third-size shrink from CreateShapes while the copy
				// is held.
				currentSelectedObject.transform.localScale = new Vector3(currentSelObjScale.x*3,currentSelObjScale.y*3,1);
				// Instantiate appends "(Clone)" to names, so it is stripped to find the targets
				// named like the source.
				SetCurrentShapesToMatchOfID(currentSelectedObject.name.Replace("(Clone)",string.Empty));
				
			}else
				currentSelectedObject = null;
		}
	}
	Vector3 currentSelObjScale;

	private void FingerGestures_OnFingerDragMove(int fingerIndex,Vector2 fingerPos,Vector2 delta)
	{
		
		if(fingerIndex == dragFingerIndex){
			Vector2 pos = GetWorldPos(fingerPos);
			// The held copy follows the finger at a fixed z of -500.
			currentSelectedObject.transform.position = new Vector3(pos.x,pos.y,-500.0f);
		}
	}
	
	private void FingerGestures_OnFingerDragEnd(int fingerIndex,Vector2 fingerPos)
	{
		if(fingerIndex == dragFingerIndex){
			//set it to old pos;
			currentSelectedObject.transform.position = new Vector3(oldPosition.x,oldPosition.y,0);
			currentSelectedObject.transform.localScale = currentSelObjScale;
			dragFingerIndex = -1;
		}
	}
	
	public void SetGameManager(SHW_JG_GameManager Manager)
	{
		gameManager = Manager;
	}
}
