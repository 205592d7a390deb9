/*
 * Runs a shape-tracing round: shape definitions are parsed from a plist text asset, the data
 * manager picks each shape, and one finger drags a marker (nickNack) along the shape's ordered
 * tracing points while a line is painted into a runtime texture. A drag must start near the last
 * reached point or on the marker. Each move goes through isPositionValid, which only lets
 * lastIndexMatched move forward. Reaching the star, the last two points or the ending rect saves a
 * PNG snapshot and queues nextQuestion. Leaving the path counts a wrong, clears progress and
 * starts a chain of iTween shake callbacks that either resets the drawing or, after five wrongs,
 * moves on. Bubbles, a 10-second idle sound loop and random idle animations run alongside.
 */
using UnityEngine;
using System.Collections;

public class CWTracingLinesGame : MonoBehaviour
{
	#region declare public variables
	int QUESTIONSTOPLAY = 5;
	bool touchEnabled = true ;
	public Texture2D baseTex;
	public GameObject tracedObj;
	public GameObject tracingObj;
	/// <summary>
	/// Vector3.zero means "no progress yet"; drag begin then measures against the first tracing
	/// point instead of the last finger position.
	/// </summary>
	Vector3 lastPosition = Vector3.zero;
	public GameObject nickNack;
	public GameObject star;
	public GameObject olleyModel;
	public GameObject bubblesLayer;
	CWOlley olley;
	public TextAsset gameDataAsset;
	CWTLDataManager dataManager;
	Hashtable gameData;
	/// <summary>
	/// Ordered path points in world space, rebuilt by loadShapeData for each shape;
	/// lastIndexMatched indexes into this list.
	/// </summary>
	ArrayList tracingPoints;
	/// <summary>
	/// Both start positions are overwritten by loadShapeData when a shape defines two end points;
	/// startStartPosition holds the star, which isPositionValid treats as the finish.
	/// </summary>
	Vector3 nickNackStartPosition = new Vector3(0,0,-200);
	Vector3 startStartPosition = new Vector3(0,0,-190);
	string shapeType;
	/// <summary>
	/// -1 means nothing matched; isPositionValid only accepts points at or after this index, so
	/// progress never moves backwards within a stroke.
	/// </summary>
	int lastIndexMatched = -1;
	Vector2 dragStart;
    Vector2 dragEnd;
    Vector2 preDrag;
    Vector2 dragTextPosition;
    /// <summary>
    /// Fallback finish area from the shape data, checked only after the first point has been
    /// passed.
    /// </summary>
    Rect endingRect;
    string currentShape = "BI1";
    BrushTool brush;
    EraserTool eraser;
    Samples AntiAlias = Samples.Samples4;
    Color col = Color.magenta;
    /// <summary>
    /// Only its half width and height are used, as the 256-pixel centre offset when world positions
    /// are mapped to texture pixels.
    /// </summary>
    Rect emptyImageRect = new Rect(0, 0, 512, 512);
    int dragFingerIndex = -1;	// only consider 1 finger at a time

    int questionsPlayed = 0;
    int attempts = 0;
    int corrects = 0;
    int wrongs = 0;
    /// <summary>
    /// Counts seconds from Time.deltaTime, not frames.
    /// </summary>
    float olleyIdleFrameCount = 0.0f;
    /// <summary>
    /// Resting y of tracingObj; the shake animation returns the shape to this height.
    /// </summary>
    int monsterOffset = -67;
    /// <summary>
    /// Shake step time in seconds and horizontal swing in world units; wrongCenter is the point the
    /// shake swings around.
    /// </summary>
    float wrongDuration = 0.04f;
    float wrongDelta = 12.0f;
    Vector3 wrongCenter = Vector3.zero;
    ArrayList bubbleTrain;
	

	#endregion
	
	#region MonoBehaviour

	void Start()
	{
		// The stroke colour depends on the build being run.
		if (AGGameSeparate.GameBuildIndex==AGGameBuildIndex.k_Tracing_Lines_VIII_Halloween)
		{
			col = Color.magenta;
		}else
			col=Color.black;
		
		// Each handler is removed again in OnDisable; removing a newly built delegate works
		// because delegates compare equal by target and method.
		FingerGestures.OnFingerTap += new FingerGestures.FingerTapEventHandler(FingerGestures_OnFingerTap);	
		FingerGestures.OnFingerDragBegin += new FingerGestures.FingerDragBeginEventHandler(FingerGestures_OnFingerDragBegin);
		FingerGestures.OnFingerDragMove += new FingerGestures.FingerDragMoveEventHandler(FingerGestures_OnFingerDragMove);	
		FingerGestures.OnFingerDragEnd += new FingerGestures.FingerDragEndEventHandler(FingerGestures_OnFingerDragEnd);
		
		brush = new BrushTool();
		eraser = new EraserTool();
		
		// 1 create the texture
        baseTex = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("CWTracingLines/Sprites/emtpyTracing")) as Texture2D;
        // 3 set the texture as the main texture in the material
        tracedObj.renderer.material.mainTexture = baseTex;
		
		// success gates the whole game below; if parsing fails, this game is skipped.
		bool success = PListManager.ParsePListFile(gameDataAsset.text, ref gameData);
		dataManager = new CWTLDataManager(AGGameIndex.k_CircusWorld_TracingLines, 0, null);

        olley = olleyModel.GetComponent<CWOlley>();

		CWTLSoundManager.getSoundManager().initializeAudioSources();
		if (AGGameSeparate.GameBuildIndex==AGGameBuildIndex.k_Tracing_Lines_VIII_Halloween||AGGameSeparate.GameBuildIndex==AGGameBuildIndex.k_Tracing_Lines_III_Monsters)
		{
			CWTLSoundManager.getSoundManager().playBGM("Monster_bgmusic_01");	
		}
        
        // currentShape starts as "BI1", so in practice this branch depends on success alone.
        if (success && currentShape != null && !currentShape.Equals(string.Empty)) {
			nextQuestion();
        }
        else {
            AGGameState.loadNextGameInLoop(AGGameIndex.k_CircusWorld_TracingLines);
        }
		touchEnabled = true;
	}

    void Update()
    {
        // While the character stays idle, seconds build up; after 5 seconds a random idle
        // animation is started every frame until the state leaves idle, which resets the counter.
        if (olley.animationState == CWOlleyStates.CWOlleyIdle)
        {
            olleyIdleFrameCount += Time.deltaTime;
            if (olleyIdleFrameCount > 5.0f)
            {
                int rnd = Random.Range(0, 3);
                switch (rnd)
                {
                    case 0: olley.playhatAnimation();
                        CWTLSoundManager.getSoundManager().effectHatSpin();
                        break;
                    case 1: olley.playBowAnimation();
                        CWTLSoundManager.getSoundManager().effectBowAdjust();
                        break;
                    case 2: olley.playBlinkAnimation();
                        break;
                    default: olley.playBlinkAnimation();
                        break;
                }
            }
        }
        else
        {
            olleyIdleFrameCount = 0.0f;
        }
    }
	
	void OnDisable()
	{
		FingerGestures.OnFingerTap -= new FingerGestures.FingerTapEventHandler(FingerGestures_OnFingerTap);
		FingerGestures.OnFingerDragBegin -= new FingerGestures.FingerDragBeginEventHandler(FingerGestures_OnFingerDragBegin);
		FingerGestures.OnFingerDragMove -= new FingerGestures.FingerDragMoveEventHandler(FingerGestures_OnFingerDragMove);
		FingerGestures.OnFingerDragEnd -= new FingerGestures.FingerDragEndEventHandler(FingerGestures_OnFingerDragEnd);
	}
	#endregion

	#region touch management

	// when holding the finger down, will create a drag of 1 frame, then the tap
	void FingerGestures_OnFingerTap(int fingerIndex, Vector2 fingerPos, int tapCount)
	{
		// Taps are ignored while a drag owns a finger, because holding a finger can also produce a
		// one-frame drag.
		GameObject pickedObject = PickObject(fingerPos);
		if (!touchEnabled || pickedObject == null || dragFingerIndex != -1)
			return;
		
		// A hit on any child of the character model counts as tapping the character.
		if (pickedObject.transform.parent != null && pickedObject.transform.parent.gameObject == olleyModel)
		{
            int rnd = Random.Range(0, 2);
            if (rnd == 0)
            {
                olley.playBowAnimation();
                CWTLSoundManager.getSoundManager().effectBowAdjust();
            }
            else
            {
                olley.playhatAnimation();
                CWTLSoundManager.getSoundManager().effectHatSpin();
            }
		}
		
		if (pickedObject == nickNack)
		{
			CWTLSoundManager.getSoundManager().effectNickNackTap();
		}

        // Any accepted tap restarts the 10-second idle-sound countdown.
        CancelInvoke("idleSound");
        Invoke("idleSound", 10f);
	}

    void FingerGestures_OnFingerDragBegin(int fingerIndex, Vector2 fingerPos, Vector2 startPos)
    {
		// The picked object is taken at the drag's start position, not at the current finger
		// position.
		GameObject pickedObject = PickObject(startPos);
        if (!touchEnabled || pickedObject == null || dragFingerIndex != -1)
            return;

        CancelInvoke("idleSound");

        Vector3 worldPosition = GetWorldPos(fingerPos);
		Vector3 trackingPosition;
		// With no progress yet, the drag must start near tracing point 0; otherwise it must start
		// near where the last valid move ended.
		if (lastPosition == Vector3.zero)
		{
			trackingPosition = (Vector3)tracingPoints[0];
			lastIndexMatched = 0;
		}else
		{
			trackingPosition = lastPosition;
		}
			
        float distance = Vector3.Distance(worldPosition, trackingPosition);
		bool isValid = false;
			
		// A start within distanceAllowed of the tracking point is accepted, and so is any start on
		// the marker itself.
		if (distance > -CWTLConstants.distanceAllowed && distance < CWTLConstants.distanceAllowed )
		{
			isValid = true;
		}
		else if (pickedObject == nickNack)
		{
			isValid = true;
		}
		else 
		{
			isValid = false;
		}


		if(isValid == true)
		{
	        dragFingerIndex = fingerIndex; // if the begin drag is valid, we flag the dragFingerIndex so we know we are already dragging that index
	
			// Seeds the first painted segment, so the line begins at the touch point rather than
			// at the texture origin.
			dragTextPosition = GetTexturePosition(fingerPos);
			lastPosition = worldPosition;
	        // Stops marker pulsing and clears bubbles while the child is drawing.
	        stopNickNackPulse();
		}
		else
		{
			CancelInvoke("idleSound");
			Invoke("idleSound", 10f);
		}
    }

    void FingerGestures_OnFingerDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta)
    {
        if (!touchEnabled || dragFingerIndex != fingerIndex)
            return;

        Vector3 worldPosition = GetWorldPos(fingerPos);
        // 1 means on the path, -1 means the shape is finished, 0 means off the path; the call also
        // advances lastIndexMatched.
        int validity = isPositionValid(worldPosition);
        
		if(validity != 0)
		{ 
			Vector2 textPos = GetTexturePosition(fingerPos);
			// Paints from the previous texture position to the current one, so fast moves still
			// give a continuous line.
			Brush(dragTextPosition, textPos);
			dragTextPosition = textPos;
			lastPosition = worldPosition;
			
			// move the NickNack object
			Vector3 pos = lastPosition;
			pos.z = nickNack.transform.position.z;
			nickNack.transform.position = pos;
			 
			// The marker faces from the matched point toward the next one; at the final point both
			// indices match, the angle comes out 0, and the current rotation is kept.
			int nextMatch = lastIndexMatched + 1;
			if (nextMatch > tracingPoints.Count-1)
				nextMatch = lastIndexMatched;
			
			float angleInDegree = calculateAngle((Vector3)tracingPoints[lastIndexMatched], (Vector3)tracingPoints[nextMatch]);
			
			if(!float.IsNaN(angleInDegree) &! (angleInDegree == 0))
				nickNack.transform.localEulerAngles =new Vector3(0,0,angleInDegree);
			
			
			if (validity == -1)
			{
				// Finish: the PNG of the painted texture is stored as the question's screenshot
				// before the result is recorded.
				AGGameState.AnimateStarFromPosition(star.transform.position);
	            byte[] resultImage = baseTex.EncodeToPNG();
	            dataManager.saveScreenshot(resultImage);
	            // Passes wrongs + 1 and wrongs; the give-up path in wrongAnimationComplete passes
	            // wrongs for both.
	            dataManager.calculateResult(wrongs + 1, wrongs);
	            int frequency = AGGameState.TeacherTabFrequencyForSkillID(CWTLConstants.CAT_ID);
	            if (questionsPlayed > frequency - 1)
	            {
	                correctAnimation();
	            }
	            else
	            {
	                correctAnimation();
	            }
			}
		}
		else
		{
			// Off the path: the wrong is counted and all progress is cleared, so the next drag
			// must start again at point 0, and releasing dragFingerIndex makes the rest of this
			// drag's moves be ignored.
			wrongs ++;
			lastPosition = Vector3.zero;
			lastIndexMatched = -1;
			dragFingerIndex = -1;
			// Starts the shake chain, which ends in wrongAnimationComplete.
			wrongAnimation();
			CancelInvoke("idleSound");
			Invoke("idleSound", 10f);
		}
	}

    void FingerGestures_OnFingerDragEnd(int fingerIndex, Vector2 fingerPos)
    {
		// The idle timer restarts before the guard, so even ignored releases postpone the idle
		// sound.
		CancelInvoke("idleSound");
		Invoke("idleSound", 10f);
		if (!touchEnabled || dragFingerIndex != fingerIndex)
			return;

        if (fingerIndex == dragFingerIndex)
        {
			
			// Pulsing and bubbles resume from the current point; lastPosition is kept, so the next
			// drag can continue from where the finger lifted.
			nickNackPulsateAnimation();
            dragFingerIndex = -1; // as we stop dragging, free the dragFingerIndex flag
        }
    }
    #endregion

    #region Validity checker
	/// <summary>
	/// Checks run in a fixed order: star proximity first, then the ordered point scan, then the
	/// ending rect.
	/// </summary>
	int isPositionValid(Vector3 _position)
	{
		int isValid =0;
		
		Vector3 startPosition = startStartPosition;
		// The star sits at a different z than drag positions, which lie on the z = 0 plane, so its
		// z is dropped before measuring.
		startPosition.z =0;
		float distance = Vector3.Distance(_position , startPosition);
		if (distance > -CWTLConstants.distanceAllowed && distance < CWTLConstants.distanceAllowed )
		{
			isValid =-1;
			return isValid;
		}


		// The first point in list order that is at or after lastIndexMatched and within range
		// wins, so the earliest eligible point is chosen rather than the nearest.
		foreach (Vector3 point in tracingPoints) 
		{
			int index = tracingPoints.IndexOf(point);
			float pointDistance = Vector3.Distance(_position , point);
			if (index >= lastIndexMatched && pointDistance > -CWTLConstants.distanceAllowed && pointDistance < CWTLConstants.distanceAllowed )
			{
				lastIndexMatched = index;
				isValid =1;
				// Matching either of the last two points finishes the shape; with 20 points, index
				// 18 or 19 returns -1.
				if(lastIndexMatched > tracingPoints.Count-3)
				{
					isValid=-1;
				}
				break;
			}
		}
		// The ending rect only counts once progress has passed point 0, so it cannot be used to
		// skip the path from the start.
		if (isValid == 0 && lastIndexMatched > 0)
		{
			if (CWTLConstants.rectContainsVector3(endingRect,_position))
			{
				isValid =-1;
			}
		}
		return isValid;	
	}
    /// <summary>
    /// Reschedules itself, so it repeats every 10 seconds until CancelInvoke; callers cancel before
    /// invoking so that only one chain runs.
    /// </summary>
    void idleSound()
    {
        CWTLSoundManager.getSoundManager().playIdleSound(shapeType);
        Invoke("idleSound", 10f);
    }

    #endregion

    #region Picking helpers


    /// <summary>
    /// Returns the first collider hit by a ray from the main camera through the screen point, or
    /// null if nothing is hit.
    /// </summary>
    GameObject PickObject(Vector2 screenPos)
    {
        Ray ray = Camera.main.ScreenPointToRay(screenPos);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit))
            return hit.collider.gameObject;

        return null;
    }
    #endregion

    #region Position Helpers
    /// <summary>
    /// Intersects the camera ray with z = 0; for an origin at z = -500 and direction.z = 1, t = 500
    /// and the point lies on that plane.
    /// </summary>
    Vector3 GetWorldPos(Vector2 screenPos)
    {
        Ray ray = Camera.main.ScreenPointToRay(screenPos);

        // we solve for intersection with z = 0 plane
        float t = -ray.origin.z / ray.direction.z;

        return ray.GetPoint(t);
    }
    /// <summary>
    /// World units are halved and centred on the 512x512 texture, then rounded to whole pixels.
    /// </summary>
    Vector2 GetTexturePosition(Vector2 fingerPos)
    {
        Vector3 worldPos = GetWorldPos(fingerPos);
        // now we need to remap the world position to texture space

        float OffsetX =emptyImageRect.width/2 ;
        float OffsetY =emptyImageRect.height/2 ;
        float scaleValue = 0.5f;
        // Example: world (100, -40) maps to (0.5*100+256, 0.5*-40+256) = (306, 236).
        Vector2 point =new Vector2( Mathf.Round(scaleValue  * worldPos.x + OffsetX) , Mathf.Round(scaleValue * worldPos.y +OffsetY)) ;
        return point;
    }
    #endregion
	
	#region core functions
	void Brush(Vector2 p1, Vector2 p2)
	{
		Drawing.NumSamples = AntiAlias;
		
		// A zero end point paints a single dot at p1.
		if (p2 == Vector2.zero) 
			p2 = p1;
		
		// PaintLine returns the texture it painted, which replaces baseTex; Apply then uploads the
		// pixel changes so the material shows them.
		baseTex = Drawing.PaintLine(p1, p2, brush.width, col, 
		                            brush.hardness, baseTex);
		baseTex.Apply();
	}
	
	void Eraser(Vector2 p1, Vector2 p2)
	{
		Drawing.NumSamples = AntiAlias;
		
		if (p2 == Vector2.zero) 
			p2 = p1;
		
		// Same as Brush, but paints white with the eraser's width and hardness.
		baseTex = Drawing.PaintLine(p1, p2, eraser.width, Color.white, 
		                            eraser.hardness, baseTex);
		baseTex.Apply();
	}
	#endregion



	
	
	#region animations




    void resetCurrentLayer()
    {
		// The previous question's or stroke's texture is released before a fresh one is made.
		Destroy(baseTex);
		// 1 create the texture
        baseTex = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("CWTracingLines/Sprites/emtpyTracing")) as Texture2D;
        // 3 set the texture as the main texture in the material
        tracedObj.renderer.material.mainTexture = baseTex;
		
		// Returns the marker to the shape's start point and clears its rotation before a new
		// heading is set.
		nickNack.transform.position = nickNackStartPosition;
		nickNack.transform.localEulerAngles = new Vector3(0,0,0);
		
		// Index 5 sets the marker's starting direction from a point a little way along the path.
		// Shapes with 5 points or fewer use their last point instead.
		int nextMatch = 5;
		if (nextMatch > tracingPoints.Count-1)
			nextMatch = tracingPoints.Count-1;
			float angleInDegree = calculateAngle((Vector3)tracingPoints[0], (Vector3)tracingPoints[nextMatch]);
		Debug.Log("angleInDegree : "+angleInDegree);
		// A heading of exactly 0 or NaN leaves the rotation at 0.
		if(!float.IsNaN(angleInDegree) &! (angleInDegree == 0))
			nickNack.transform.localEulerAngles =new Vector3(0,0,angleInDegree);
		
		nickNackPulsateAnimation();
    }

	void nextQuestion()
	{
		wrongs = 0;
		CancelInvoke("idleSound");
		// The count goes up before the check, so with a frequency of 5, questions 1 to 5 are
		// played and the sixth call leaves the game.
		questionsPlayed++;
		
		int Questioncount = AGGameState.TeacherTabFrequencyForSkillID(CWTLConstants.CAT_ID);
		if(questionsPlayed > Questioncount)
		{
			AGGameState.loadNextGameInLoop(AGGameIndex.k_CircusWorld_TracingLines);  
			return;
		}
			
		// The level data is fetched before the question data, and currentShapeName is read only
		// after both calls.
		dataManager.fetchLevelData();
		dataManager.fetchNextQuestionData();
		
		currentShape = dataManager.currentShapeName;
		
		olley.setIdleFrame();
		// loadShapeData must run before resetCurrentLayer, which reads the new tracingPoints to
		// aim the marker.
		loadShapeData(currentShape);
		resetCurrentLayer();
		nickNackPulsateAnimation();
		
		// Re-enables touch that correctAnimation and allWrongAnimation turned off.
		touchEnabled = true;
		
		CWTLSoundManager.getSoundManager().effectShapeLoad();
		CWTLSoundManager.getSoundManager().playIdleSound(shapeType);
		Invoke("idleSound", 10f);
		// Stopping first keeps only one repeating createBubbles invoke alive.
		stopBubblesAnimation();
		playBubblesAnimation();
	}
	
	void loadShapeData(string shapeName)
	{   
	    ArrayList shapes = (ArrayList)gameData["Shapes"];
	    Hashtable shapeData = null;
	    // Finds the shape by ShapeName; if none matches, nothing below runs and the previous
	    // shape's points and rects stay in use.
	    foreach (Hashtable _shapeData in shapes)
	    {
	        if (_shapeData["ShapeName"].Equals(shapeName))
	        {
	            shapeData = (Hashtable)_shapeData.Clone();
	            break; // exit loop if we found the shape to avoid looping to the end of the list
	        }
	    }

        // now that we have the shape data we need, begin processing it
        if (shapeData != null)
        {
			string shapeImageName = (string)shapeData["ImageName"];
			Texture2D tex = LoadLocalGame.getAssetAccordingToAvailableResource("CWTracingLines/Sprites/"+shapeImageName) as Texture2D;
			tracingObj.renderer.material.mainTexture = tex;
			tracingObj.transform.position = new Vector3(0,monsterOffset,0);
			
            ArrayList tracingEndPoints = (ArrayList)shapeData["TracingEndPoints"];
            // The first end point is the marker start and the second is the star (finish); with
            // fewer than two, both keep their old positions and active state.
            if (tracingEndPoints.Count >= 2)
            {
				nickNack.SetActive(true);
				star.SetActive(true);
                Vector3 nickNackPos = CWTLConstants.unityPosition(CWTLConstants.positionFromString((string)tracingEndPoints[0]));
                // Only x and y come from the data; each object keeps its own z depth.
                nickNackPos.z =nickNack.transform.position.z ;
                nickNack.transform.position = nickNackPos;
				nickNackStartPosition = nickNackPos;
				
				Vector3 starPos = CWTLConstants.unityPosition(CWTLConstants.positionFromString((string)tracingEndPoints[1]));
				starPos.z =star.transform.position.z ;
				star.transform.position = starPos;
				startStartPosition = starPos;
            }

            ArrayList shapeNormalPoints = (ArrayList)shapeData["TracingPoints"];
			
			// A new list replaces the old one, so no points carry over between shapes.
			tracingPoints = new ArrayList();
            foreach (string normalString in shapeNormalPoints)
            {
				Vector3 tracingPoint = CWTLConstants.unityPosition(CWTLConstants.positionFromString(normalString));
				tracingPoints.Add( tracingPoint); 
            }

            endingRect = CWTLConstants.rectFromString((string)shapeData["EndingRect"]);

            // The geometry type picks which idle sound plays.
            shapeType = (string)shapeData["GeometryType"];
        }
	}

	//animations
	void playRingAnimation()
	{
		GameObject ring = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("CWTracingLines/Prefabs/CWTLRing")) as GameObject;
		// The ring object is destroyed after one second.
		Destroy(ring , 1f);
	}
	
	/// <summary>
	/// Like correctAnimation but also plays the ring and sets the teeth frame, and waits 4 seconds
	/// before the next question.
	/// </summary>
	void celebrationAnimation()
	{
		nickNack.SetActive(false);
		star.SetActive(false);
		lastPosition = Vector3.zero;
		lastIndexMatched = -1;
		dragFingerIndex = -1;
		touchEnabled = false;
		
		playRingAnimation();
		CWTLSoundManager.getSoundManager().effectTracingComplete();
		Invoke("nextQuestion",4f);
        olley.setTeethFrame();
	}

    /// <summary>
    /// Give-up path: progress is cleared and touch is blocked until nextQuestion runs 0.1 seconds
    /// later.
    /// </summary>
    void allWrongAnimation()
    {
        lastPosition = Vector3.zero;
        lastIndexMatched = -1;
        dragFingerIndex = -1;
        touchEnabled = false;
        
		//invokes
        Invoke("nextQuestion", 0.1f);
    }

	/// <summary>
	/// Hides the marker and star, clears progress and blocks touch; nextQuestion turns touch back
	/// on 2 seconds later.
	/// </summary>
	void correctAnimation()
	{
		nickNack.SetActive(false);
		star.SetActive(false);
		lastPosition = Vector3.zero;
		lastIndexMatched = -1;
		dragFingerIndex = -1;
		touchEnabled = false;
		CWTLSoundManager.getSoundManager().effectTracingComplete();
		Invoke("nextQuestion", 2f);
	}

	void stopNickNackPulse()
	{
		iTween.Stop(nickNack);
		// Stopping a ping-pong tween leaves whatever scale it had reached; the fixed rest sizes
		// stop the next 1.1x pulse from compounding.
		nickNack.transform.localScale = new Vector3(91,91,1);
		
		iTween.Stop(star);
		star.transform.localScale = new Vector3(113,111,1);
		
		// Stopping the pulse also removes the bubbles.
		stopBubblesAnimation();
	}
	void nickNackPulsateAnimation()
	{
		stopNickNackPulse();
		
		starPulsateAnimation();
		playBubblesAnimation();
		Vector3 tempScale = nickNack.transform.localScale;
		tempScale.x*=1.1f;
		tempScale.y*=1.1f;
		// Grows the marker by 10% in x and y over 0.5 seconds and back, looping until
		// stopNickNackPulse.
		iTween.ScaleTo(nickNack, iTween.Hash("scale", tempScale, "time", 0.5f, "looptype", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear, "oncompletetarget", gameObject));	
	}

	void starPulsateAnimation()
	{
		Vector3 tempScale = star.transform.localScale;
		tempScale.x*=1.1f;
		tempScale.y*=1.1f;
		iTween.ScaleTo(star, iTween.Hash("scale", tempScale, "time", 0.5f, "looptype", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear, "oncompletetarget", gameObject));	
	}

	
	void wrongAnimation()
	{
		olley.playNoAnimation();
		CWTLSoundManager.getSoundManager().playWrongSound();

		// The shake runs as six chained moves: +delta, -delta at double time, centre, +delta/2,
		// -delta/2, centre, about 0.24 seconds in all with the current values.
		wrongCenter.z = -10;
		if(AGGameSeparate.GameBuildIndex==AGGameBuildIndex.k_Tracing_Lines_VIII_Halloween||AGGameSeparate.GameBuildIndex==AGGameBuildIndex.k_Tracing_Lines_III_Monsters)
		{
			// Only the first move uses this y; every later step moves to monsterOffset.
			wrongCenter.y = -30;
		}

		Vector3 target = wrongCenter;
		target.x+=wrongDelta;
		
		iTween.MoveTo(tracingObj, 
		              iTween.Hash(
					"position", target, 
					"time", wrongDuration, 
					"easeType", iTween.EaseType.easeOutSine, 
					"oncomplete", "wrongAnimation1",
					"oncompletetarget", gameObject
					));
	}
	
	void wrongAnimation1()
	{
		Vector3 target = wrongCenter;
        target.y = monsterOffset;
		target.x-=wrongDelta;
		iTween.MoveTo(tracingObj, 
		              iTween.Hash(
					"position", target, 
					"time", wrongDuration*2, 
					"easeType", iTween.EaseType.easeOutSine, 
					"oncomplete", "wrongAnimation2",
					"oncompletetarget", gameObject
					));
	}
	
	void wrongAnimation2()
	{
		Vector3 target = wrongCenter;
        target.y = monsterOffset;

		iTween.MoveTo(tracingObj, 
		              iTween.Hash(
					"position", target, 
					"time", wrongDuration, 
					"easeType", iTween.EaseType.easeOutSine, 
					"oncomplete", "wrongAnimation3",
					"oncompletetarget", gameObject
					));
	}
	
	void wrongAnimation3()
	{
		Vector3 target = wrongCenter;
        target.y = monsterOffset;
		target.x+=wrongDelta/2;
		iTween.MoveTo(tracingObj, 
		              iTween.Hash(
					"position", target, 
					"time", wrongDuration/2, 
					"easeType", iTween.EaseType.easeOutSine, 
					"oncomplete", "wrongAnimation4",
					"oncompletetarget", gameObject
					));
	}
	
	void wrongAnimation4()
	{
		
		Vector3 target = wrongCenter;
        target.y = monsterOffset;
		target.x-=wrongDelta/2;
		iTween.MoveTo(tracingObj, 
		              iTween.Hash(
					"position", target, 
					"time", wrongDuration, 
					"easeType", iTween.EaseType.easeOutSine, 
					"oncomplete", "wrongAnimation5",
					"oncompletetarget", gameObject
					));
	}
	
	void wrongAnimation5()
	{
		Vector3 target = wrongCenter;
        target.y = monsterOffset;
		iTween.MoveTo(tracingObj, 
		              iTween.Hash(
					"position", target, 
					"time", wrongDuration/2, 
					"easeType", iTween.EaseType.easeOutSine, 
					"oncomplete", "wrongAnimationComplete",
					"oncompletetarget", gameObject
					));
	}
	
	void wrongAnimationComplete()
	{
		// At five wrongs the result is recorded and the question is dropped; below that, the
		// drawing and marker are reset for another try.
		if (wrongs >= 5)
		{
		    dataManager.calculateResult(wrongs, wrongs);
			allWrongAnimation();
		}else
		{
			resetCurrentLayer();
		}
	}
	
	void playBubblesAnimation()
	{
		CWTLSoundManager.getSoundManager().effectBubbleTrain();
		
		// A new list is made on every start; InvokeRepeating fires once at once and then every 0.8
		// seconds.
		bubbleTrain = new ArrayList();
		InvokeRepeating("createBubbles",0,0.8f);
	}

	void stopBubblesAnimation()
	{
		CancelInvoke("createBubbles");
		// Needed because stopBubblesAnimation can run before any bubbles were ever started, as the
		// first nextQuestion does through resetCurrentLayer.
		if (bubbleTrain == null)
		{
			return;
		}
			
		foreach (GameObject bubble in bubbleTrain) 
		{
			iTween.Stop(bubble);
			Destroy(bubble);
		}
		bubbleTrain = null;
	}
	
	
	void createBubbles()
	{
		
		// Bubbles start at the current progress point, or at point 0 when there is no progress.
		int startIndex = lastIndexMatched;
		if (startIndex == -1)
			startIndex = 0;
		
		// Random.Range with ints excludes the maximum, so 1 to 3 bubbles are made; the colour roll
		// likewise gives 0 to 4.
		int maxBubbles = Random.Range(1,4);
		GameObject bubble;
		
		for (int i = 0; i < maxBubbles; i++) 
		{
			int color= Random.Range(0,5);
			bubble=null;
			switch (color) 
			{
			case 0:
				{
					bubble = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("CWTracingLines/Prefabs/BubbleYellow")) as GameObject;
					break;
				}
			case 1:
				{
					bubble = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("CWTracingLines/Prefabs/BubbleBlue")) as GameObject;
					break;
				}
			case 2:
				{
					bubble = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("CWTracingLines/Prefabs/BubbleDarkBlue")) as GameObject;
					break;
				}
			case 3:
				{
					bubble = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("CWTracingLines/Prefabs/BubbleGreen")) as GameObject;
					break;
				}
			case 4:
				{
					bubble = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("CWTracingLines/Prefabs/BubblePink")) as GameObject;
					break;
				}
			default:
				{
					bubble = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("CWTracingLines/Prefabs/BubbleBlue")) as GameObject;
					break;
				}
			}
			Vector3 startPoint;
			if (startIndex >= tracingPoints.Count)
			{
				startPoint = (Vector3)tracingPoints[0];
			}else
			{
				startPoint = (Vector3)tracingPoints[startIndex];
			}
			int xModifier = 0;
			int yModifier = 0;
			
			// set Randomness
			 float randomScale=0.8f;
			float randomSpeed;
			// More bubbles per burst means smaller and faster ones: speeds come out 84, 102 and
			// 120 for 1, 2 and 3 bubbles, and bursts of two or three are shifted by a random
			// offset from -20 to 19.
			switch (maxBubbles) 
			{
			case 1:
				{
					randomScale=0.8f;
					randomSpeed=0.7f;
					break;
				}
			case 2:
				{
					randomScale=0.8f*0.5f;
					randomSpeed=0.85f;
					
					xModifier =Random.Range(-20,20);
					yModifier =Random.Range(-20,20);
					break;
				}
			case 3:
				{
					randomScale=0.333f;
					randomSpeed=1f;
					xModifier =Random.Range(-20,20);
					yModifier =Random.Range(-20,20);
					break;
				}
			default:
				{
					randomScale=0.8f;
					randomSpeed=0.7f;
					break;
				}
			}
			
			startPoint.x+=xModifier;
			startPoint.y+=yModifier;
			startPoint.z=0;
			
			Vector3 trueScale = bubble.transform.localScale;
			trueScale.x*=randomScale;
			trueScale.y*=randomScale;
			
			
			bubbleTrain.Add(bubble);
			bubble.transform.parent = bubblesLayer.transform;
			// Animate
			bubble.transform.localPosition = startPoint;
			bubble.transform.localScale = trueScale;
			
			
			// The path covers only the points that are not yet traced, each moved by the same
			// offset and placed at z = -100.
			int pointsCount = tracingPoints.Count - startIndex;
			
			Vector3[] _points = new Vector3[pointsCount];
			for (int j = startIndex; j < tracingPoints.Count; j++) 
			{
				
				if (j == -1)
					j =0;
			
				Vector3 tracingPoint = (Vector3)tracingPoints[j];
				tracingPoint.x+=xModifier;
				tracingPoint.y+=yModifier;
				tracingPoint.z=-100;
				_points[j-startIndex] = tracingPoint; 
			}
			float _speed = 120*randomSpeed;
			
			// Speed sets a constant rate along the path, so longer remaining paths take longer;
			// bubblePathComplete receives the bubble itself when it arrives.
			iTween.MoveTo(bubble, iTween.Hash("path", _points, "speed", _speed, 
				                                  "oncomplete", "bubblePathComplete", 
				                                  "oncompletetarget", gameObject, 
				                                  "oncompleteparams", bubble,  
				                                  "easetype", iTween.EaseType.linear));
		}
	}
	
	void bubblePathComplete(GameObject bubble)
	{
		// Removes the finished bubble from the list so that stopBubblesAnimation does not destroy
		// it twice.
		bubbleTrain.Remove(bubble);
		Destroy(bubble);
	}

	/// <summary>
	/// Atan2 of the difference converted to degrees; (0,0) to (10,10) gives 45, and equal points
	/// give 0.
	/// </summary>
	float calculateAngle(Vector3 startPt,Vector3 endPt)
	{
	    float dy = endPt.y - startPt.y;
        float dx = endPt.x - startPt.x;
        float theta = Mathf.Atan2(dy, dx);
        
        theta *= 180/Mathf.PI; // rads to degs, range (-180, 180]
	    
		Debug.Log("angle calculated is "+theta+"start pt "+startPt+"end pt "+endPt);
        return theta;
	}

    #endregion
}
