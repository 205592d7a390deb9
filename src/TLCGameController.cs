/*
 * Runs a letter-tracing round: it loads letters from a parsed property list, builds one grey
 * textured object per letter part, and takes the child through each part in two passes. In the
 * first pass, each tap on the pink obloo lights the current part and moves on. After the last
 * part, isPinkOblooTouchedEachLine turns true, and dragging the nickNack marker along the part's
 * tracing points paints black onto a canvas texture. isPositionValid scores each drag sample
 * against tracingPoints and lastIndexMatched. Leaving the path restores the canvas from
 * emptyCanvasBackup; reaching the end goes through correctAnimation to the next part, the next
 * letter, or the reward sequence followed by a delayed LoadQuestionData. All four touch handlers
 * do nothing while screenTouches is Disabled, and many steps are chained through Invoke and iTween
 * callbacks named by string, so renaming such a method means changing those strings too.
 */
using System;
using System.Collections;
using UnityEngine;



public class TLCGameController : MonoBehaviour {

    #region Data Fields

    /// <summary>
    /// Shifts letter parts and their tracing paths 30 units left, applied only when two or more
    /// letters share the screen.
    /// </summary>
    private const float LETTER_X_OFFSET_VALUE = -30;
    private enum GameSkins{SKIN_AIRPLANE, SKIN_PARTY, SKIN_MONSTER}
    /// <summary>
    /// Compared against AGGameBuildIndex skin values to choose the airplane rotation, the
    /// magic-particle start point and the abracadabra sound.
    /// </summary>
    private AGGameBuildIndex currentSkin;


    #region Game world specific pass properties

    /// <summary>
    /// Gate read by every touch handler, each of which returns at once while it is Disabled. Set to
    /// Enabled at the end of LoadSubPartTracingPointLines; set to Disabled by an obloo tap, a
    /// single-point tap and some finishing cases in isPositionValid.
    /// </summary>
    private ScreenToucheStatus screenTouches;
	/// <summary>
	/// Vector3.zero here means no progress on the current part, so a new drag is measured against
	/// the first tracing point.
	/// </summary>
	private Vector3 lastPosition = Vector3.zero;
    public GameObject tracedAlphabet;
	public GameObject nickNack;
    public GameObject pinkObloo;
    /// <summary>
    /// The light helpers index entries 0 to 5, so this array needs at least six elements.
    /// </summary>
    public GameObject[] Lights;
	public GameObject star;

    public GameObject curtain;
	public GameObject olleyModel;
    public GameObject upperFrill;
	public GameObject bubblesLayer;
	public GameObject rewardImageShadow;
    public GameObject alphabetLetterStandsFor;
	
    /// <summary>
    /// Parent of one TracingObject per letter part; rebuilt for each question and destroyed by
    /// ClearTheScreen.
    /// </summary>
    private GameObject tracingObjectContainer;
    public GameObject tapParticleSystem;
	
    public GameObject magicParticleSystem;
    public GameObject rewardImageShownAfterAbraCaDabra;
    private GameObject ollyStand;
	
    private TLC_RewardImage tracingLowerCaseRewardImage;
    private TLCDataManager dataManager;
    #endregion
	
    /// <summary>
    /// Parsed property list whose "Alphabets" list holds one Hashtable per character with
    /// Character, Position, SubParts and RewardImage entries.
    /// </summary>
    private Hashtable gameData;
    /// <summary>
    /// Clone of the Hashtable for the letter being traced; part loading and the reward choice both
    /// read it.
    /// </summary>
    private Hashtable currentAlphabet;
    /// <summary>
    /// World positions for the part being traced, rebuilt by LoadSubPartTracingPointLines; index 0
    /// is where the marker starts and the last entry is where the star sits.
    /// </summary>
    private ArrayList tracingPoints;

    private string currentAlphabetName = "A";
    private ArrayList lettersOnScreen;
    /// <summary>
    /// Live bubble objects, added by createBubbles and removed by bubblePathComplete or
    /// stopBubblesAnimation; null when no bubble train runs.
    /// </summary>
    private ArrayList bubbleTrain;
    /// <summary>
    /// False during the preview pass, where each obloo tap lights one part; true once every part
    /// has been tapped, and only then do the drag handlers act.
    /// </summary>
    private bool isPinkOblooTouchedEachLine;
    
    /*
        Fiels added to apply eraser effect;
    */
    private SamplesTracingLowerCase AntiAlias = SamplesTracingLowerCase.Samples4;
    /// <summary>
    /// Finger that owns the current drag, or -1 when none; taps are ignored while it is not -1.
    /// </summary>
    private int dragFingerIndex = -1;
    /// <summary>
    /// Starts as the question's trace string from the data manager and is replaced by the reward
    /// word that is shown and voiced at the end.
    /// </summary>
    private string letterReported;
    private BrushToolTracingLowerCase brush;
    /// <summary>
    /// Texture the brush paints on and tracedAlphabet displays.
    /// </summary>
    private Texture2D emptyCanvas;
    /// <summary>
    /// Snapshot of emptyCanvas taken after each finished part; restoring it on a retry erases only
    /// the unfinished stroke.
    /// </summary>
    private Texture2D emptyCanvasBackup;
    private Vector2 dragStart;
    private Vector2 dragEnd;
    private Vector2 preDrag;
    private Vector2 dragTextPosition;
    /// <summary>
    /// Area where an off-path sample still counts as finishing the part; built from the sub-part's
    /// EndingRect with the same offsets as the tracing points.
    /// </summary>
    private Rect endingRect;
    /// <summary>
    /// 512 by 512 rect whose half-size centres world coordinates in GetTexturePosition.
    /// </summary>
    private Rect emptyImageRect;
    private string GeometryType;
    
    /* Mutilple Body part variable declarations */
    private int alphabetBodyPartIndex = 0;
    /// <summary>
    /// Highest tracing-point index reached in the current drag, or -1 before one begins;
    /// isPositionValid searches forward only from here.
    /// </summary>
    private int lastIndexMatched = -1;
    private int attempts = 0;
    private string remainingWord;
    private int middlePointIndex;
    /// <summary>
    /// Part count of currentAlphabet, refreshed on every part load and set to 0 after a screen
    /// finishes.
    /// </summary>
    private int totalAlphabetParts = 0;

	#region: Variable Declarations

    private CWOlley olley;    
    private Vector3 nickNackStartPosition;
    /// <summary>
    /// Holds the star's end point once LoadSubPartTracingPointLines has run; the first finish test
    /// in isPositionValid measures against it.
    /// </summary>
    private Vector3 startPosition;
    /// <summary>
    /// Counts LoadQuestionData calls; the seventh call reloads the scene.
    /// </summary>
    private int questionsPlayed;
    /// <summary>
    /// Finished screens, compared with dataManager.QuestionInSet.
    /// </summary>
    private int screensPlayed = 0;
    /// <summary>
    /// Part count of the first letter on screen; the second letter's objects follow that many parts
    /// in the container's child list.
    /// </summary>
    private int alphabetBodyParts;
    /// <summary>
    /// Index into lettersOnScreen of the letter being traced.
    /// </summary>
    private int currentIndexToTrace;
    private string rewardImage;
    /// <summary>
    /// Light bursts since the last letter or question reset; TurnONLights chooses its sound variant
    /// from this count.
    /// </summary>
    private int lightOnOFFCounter = 0;
    /// <summary>
    /// Cleared whenever a part is finished or a question is reset or abandoned; reaching
    /// TLCConstants.MAX_WRONGS_ALLOWED abandons the question.
    /// </summary>
    private int consecutiveWrongAttempts;
    private int totalWrongAttemptsForCurrentScreen = 0;
	
    #endregion


    #endregion

    #region Initialization and Registration

    /// <summary>
    /// Subscribes to the static FingerGestures events; UnRegisterFingerGestureEvents removes the
    /// same four handlers when the component is disabled.
    /// </summary>
    private void RegisterFingerGestures()
    {
        FingerGestures.OnFingerTap += FingerGestures_OnFingerTap;
        FingerGestures.OnFingerDragBegin += FingerGestures_OnFingerDragBegin;
        FingerGestures.OnFingerDragMove += FingerGestures_OnFingerDragMove;
        FingerGestures.OnFingerDragEnd += FingerGestures_OnFingerDragEnd;
    }

    /// <summary>
    /// Creates the brush, data manager and canvases and sets the starting visibility;
    /// LoadQuestionData depends on all of these, so this must run first.
    /// </summary>
    private void Init() {
        brush = new BrushToolTracingLowerCase();
        isPinkOblooTouchedEachLine = false;
        currentSkin = AGGameSeparate.GameBuildIndex;
		
        tracingLowerCaseRewardImage = rewardImageShownAfterAbraCaDabra.GetComponent<TLC_RewardImage>();
        olley = olleyModel.GetComponent<CWOlley>();
		
        Utils.Disable (rewardImageShownAfterAbraCaDabra);

        nickNackStartPosition = new Vector3(0, 0, -200);
        startPosition = new Vector3(0, 0, -190f);		
        emptyImageRect = new Rect(0, 0, 512, 512);
        // Touches stay off until the first part has loaded.
        screenTouches = ScreenToucheStatus.Disabled;
        dataManager = new TLCDataManager();
        // Instantiate makes separate textures, so painting never changes the loaded asset; the
        // backup is a second blank copy.
        emptyCanvas = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource(TLCConstants._EmptyCanvas)) as Texture2D;
        emptyCanvasBackup = Instantiate(emptyCanvas) as Texture2D;
        ollyStand = null;
		
        if (ollyStand != null) {

            Vector3 pos = Utils.GetPosition(olleyModel);
            pos.x += TLCConstants.OFFSET_HANDLE_TRACING_SLICE_ISSUE;
            Utils.SetPosition(olleyModel, pos);

            Vector3 standpos = Utils.GetPosition(ollyStand);
            standpos.x += TLCConstants.OFFSET_HANDLE_TRACING_SLICE_ISSUE;
            Utils.SetPosition(ollyStand, standpos);
        }
        TLCSoundManager.getSoundManager().initializeAudioSources();
        currentIndexToTrace = 0;
        alphabetBodyParts = 0;
        Utils.Disable (nickNack);
        Utils.Disable (star);
        Utils.Hide (alphabetLetterStandsFor);
        // ResetQuestionSpecificData restores this scale after AnimateTracedAlphabetUpSide shrinks
        // the letter to 175.
        Utils.SetLocalScale(tracedAlphabet, new Vector3(1024, 1024, 1));
    }
    #endregion
    
    // Use this for initialization
    void Start () 
    {
        RegisterFingerGestures();
        Init();

        // Starts the question flow directly; SliderCurtainUpward and SlideUpperFrill form a chain
        // that also ends in this method.
        UpperFrillMovementCompleted();
    }

    #region Idle Animations
    /// <summary>
    /// Adds the frame time to olleyIdleFrameCount while Olley is idle and ollyStand is set; any
    /// other state zeroes the count.
    /// </summary>
    void Update () 
    {
        if (ollyStand != null && olley.animationState == CWOlleyStates.CWOlleyIdle) 
        {
            olleyIdleFrameCount +=   Time.deltaTime;
        } else
            olleyIdleFrameCount = 0;    
    }
    
    /// <summary>
    /// Seconds of continuous idle time, read by playIdleAnimation.
    /// </summary>
    float olleyIdleFrameCount = 0.0f;
    private void playIdleAnimation() {
        // Nothing plays until more than five seconds of idle time have built up.
        if (olleyIdleFrameCount <= 5.0f) return; 
        
        // Random.Range with int bounds excludes the upper value, so random is 0, 1 or 2.
        int random = UnityEngine.Random.Range(0,3);
        if(random == 0) {
            olley.playhatAnimation();
            TLCSoundManager.getSoundManager().effectHatSpin();
        }
        else if(random == 1) {
            olley.playBowAnimation();
            TLCSoundManager.getSoundManager().effectBowAdjust();
        }
        else if(random == 2) {
            olley.playBlinkAnimation();
        }
        else {
            olley.playBlinkAnimation();
        }
    }
    #endregion

    #region Touch Events Methods

    /// <summary>
    /// Routes a tap to the obloo, to Olley, or to the nickNack marker, in that order of priority.
    /// </summary>
    private void FingerGestures_OnFingerTap(int fingerIndex, Vector2 fingerPos, int tapCount)
    {
        GameObject pickedObject = Utils.PickObject(fingerPos);
        // A tap is ignored while touches are off, when it hits nothing, or while a finger is
        // dragging.
        bool isTapInValid        = (screenTouches == ScreenToucheStatus.Disabled || Utils.IsNull(pickedObject) || (dragFingerIndex != -1));
        if(isTapInValid) { return; }
        
        bool playTeethAndParticleEffect = false;
        
        bool selectionIsPinkObloo = Utils.IsSelectionValid(pickedObject, "PinkObloo");

        
        // The tap counts as Olley only when the hit child's parent is the olleyModel object
        // itself.
        if(Utils.IsSelectionValid(pickedObject, "Olley")) {
            GameObject oll = pickedObject.transform.parent.gameObject;
            playTeethAndParticleEffect = (Utils.IsSelectionValid(oll, "Olly") && oll == olleyModel);
        }
        
        if(selectionIsPinkObloo) {
            playOblooTapResponse(fingerPos);               
        }
        else if(playTeethAndParticleEffect) {
            
            int random = UnityEngine.Random.Range(0, 2);
            if(random == 0) {
                olley.playBowAnimation();
                TLCSoundManager.getSoundManager().effectBowAdjust();
                
            } else {
                olley.playhatAnimation();
                TLCSoundManager.getSoundManager().effectHatSpin();
            }
        } else if(pickedObject == nickNack  && tracingPoints.Count == 1) { // Similar to Pink obloo touch
            SinglePointAlphabetBodyPartTraced(fingerPos);
        }
        else if(pickedObject == nickNack) { 
            PlayNickNackTapResponse();
        }
    }

    

    /// <summary>
    /// Turns touches off, hides the obloo and, 0.2 s later, lights the current part; the part
    /// reload that follows turns touches back on.
    /// </summary>
    private void playOblooTapResponse(Vector2 fingerPos) {
        Vector3 worldPos    = Utils.GetWorldPos(fingerPos);
        // The tap particle is placed at z -200 and destroyed after 0.3 s.
        GameObject eff      = Instantiate(tapParticleSystem, new Vector3(worldPos.x, worldPos.y, -200.0f), Quaternion.identity) as GameObject;
        Destroy(eff, 0.3f);
        ScaleThenHideObloo();
        setOllyIdleFrame();
        Invoke("showOllyTeethAndTapParticleEffect", 0.2f);
        screenTouches = ScreenToucheStatus.Disabled;
    }
    #region Single Point Body Part traced by a single tap 

    // This function calling because of tapping happened on Letter object
    private void SinglePointAlphabetBodyPartTraced(Vector2 fingerPos)
    {
        // Touches go off before correctAnimation, which loads the next part or ends the screen.
        screenTouches = ScreenToucheStatus.Disabled;
        Vector2 texPos      = GetTexturePosition(fingerPos);
        BrushPoint(texPos);
        correctAnimation();
    }
    #endregion
    
    private void PlayNickNackTapResponse () {
        TLCSoundManager.getSoundManager().effectNickNackTap();
        CancelInvoke("idleSound");
        // Cancelling first keeps one pending idleSound chain instead of stacking another.
        Invoke("idleSound", 10.0f);
    }

    #region Animate Pink Obloo & re-scale it

    /// <summary>
    /// Advances the obloo preview pass: lights the current part and loads the next one, and after
    /// the last part enables dragging and returns to part 0.
    /// </summary>
    private void showOllyTeethAndTapParticleEffect () 
    {
        if (alphabetBodyPartIndex < totalAlphabetParts) {
            TurnONLights();
            Transform[] subObjectsOfContainer   = tracingObjectContainer.GetComponentsInChildren<Transform>();
            // GetComponentsInChildren includes the container's own Transform at index 0, so body
            // part n of the first letter sits at index n + 1, and of the second letter after the
            // first letter's alphabetBodyParts parts.
            int firstPartIndex = currentIndexToTrace <= 0 ? 1 : alphabetBodyParts + 1;
            // With two parts in the first letter, the second letter's part at
            // alphabetBodyPartIndex 1 is found at 2 + 1 + 1 = 4.
            Utils.SetRGBColor(subObjectsOfContainer[firstPartIndex + alphabetBodyPartIndex].gameObject, AGColors.WHITE_COLOR);
            if(alphabetBodyPartIndex == totalAlphabetParts - 1)
            {
                // Must be set before the reload, so that LoadSubPartTracingPointLines takes its
                // tracing branch and shows the marker and star instead of the obloo.
                isPinkOblooTouchedEachLine = true;
                alphabetBodyPartIndex = 0;
                LoadSubPartTracingPointLines(alphabetBodyPartIndex);
            }else {
                alphabetBodyPartIndex++;
                LoadSubPartTracingPointLines(alphabetBodyPartIndex);
            }
        }

    }

    private void ScaleThenHideObloo () 
    {
        if(Utils.IsNotNull(pinkObloo)) {
            // Shrinking to 20 gives the next setPinkObloo a small size to grow from to 68.
            Utils.SetLocalScale(pinkObloo, new Vector3(20.0f, 20.0f, 1.0f));
            Utils.Disable(pinkObloo);
        }
    }
    
    private void setOllyIdleFrame() {
    }
    
    #endregion
    #endregion

    #region Drag Event Methods

    /// <summary>
    /// Accepts a drag only when it starts on the marker after the preview pass, with touches on and
    /// no other drag active.
    /// </summary>
    private void FingerGestures_OnFingerDragBegin(int fingerIndex, Vector2 fingerPos, Vector2 startPos)
    {
        GameObject pickedObject = Utils.PickObject(startPos);
        bool isDragBeginInvalid = (screenTouches == ScreenToucheStatus.Disabled || !Utils.IsSelectionValid(pickedObject, "NickNack") || (dragFingerIndex != -1) || !isPinkOblooTouchedEachLine);
        Debug.Log("isDragBeginInvalid: " + isDragBeginInvalid);
        if(isDragBeginInvalid) { return; }
        CancelInvoke("idleSound");
        
        Vector3 currPos;
        Vector3 worldPos = Utils.GetWorldPos(fingerPos);
        // With no progress recorded, the start is checked against the first tracing point, and
        // matching restarts at index 0.
        if(lastPosition == Vector3.zero) {
            currPos = (Vector3)tracingPoints[0];
            lastIndexMatched = 0;
        }
        else currPos = lastPosition;
 
        float distance = Vector3.Distance(worldPos, currPos);
        bool pickedEquivalent = false;
        // Distance is non-negative, so this accepts any start within TLCConstants.distanceAllowed
        // of the expected point; otherwise, starting on the marker object itself is also accepted.
        if(distance > - TLCConstants.distanceAllowed && distance < TLCConstants.distanceAllowed) {
           pickedEquivalent = true;
        } 
        else if(pickedObject == nickNack){
            pickedEquivalent = true;
        }
        else pickedEquivalent = false;
        
        // A valid start stops the pulses and bubbles; FingerGestures_OnFingerDragEnd restarts
        // them.
        if(pickedEquivalent) { 
            attempts++;
            dragFingerIndex = fingerIndex;
            // Stores the start in texture pixels so the first move paints from here.
            dragTextPosition = GetTexturePosition(fingerPos);        
            lastPosition = worldPos;
            stopNickNackPulse();
        }
        else { 
            CancelInvoke("idleSound");
            Invoke("idleSound", 10.0f);
        }
    }
    
    /// <summary>
    /// Checks each drag sample. On the path it paints and moves the marker; at the end it completes
    /// the part; off the path it resets the stroke and counts a wrong attempt.
    /// </summary>
    private void FingerGestures_OnFingerDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta)
    {
        bool isDragMoveInvalid = (screenTouches == ScreenToucheStatus.Disabled || dragFingerIndex != fingerIndex || !isPinkOblooTouchedEachLine);
        if(isDragMoveInvalid) { return; }

        Vector3 worldPos = Utils.GetWorldPos(fingerPos);

        // 0 means off the path, 1 means on the path, and -1 means the part is finished.
        int isEquivalentToStar = isPositionValid(worldPos);
       
        if(isEquivalentToStar != 0) {
            Vector2 texPosition = GetTexturePosition(fingerPos);
            // Paints from the previous sample to this one and then makes this sample the previous
            // one, so the segments join.
            this.Brush(dragTextPosition, texPosition);
            dragTextPosition = texPosition;
            lastPosition = worldPos;
            Vector3 pos = lastPosition;
            // The marker keeps its own depth while following the finger.
            pos.z = nickNack.transform.position.z;
            nickNack.transform.position = pos;

            if(currentSkin == AGGameBuildIndex.k_Tracing_Lowercase_Airplane) {
                // Animate angle of nick nack plane                
                Debug.Log("last matched index is " + lastIndexMatched);
                // Aims the plane from the matched point to the next one; at the last point next
                // stays equal, Atan2(0, 0) gives 0, and the rotation is left unchanged.
                int next = lastIndexMatched + 1; 
                if(next > tracingPoints.Count-1) { next = lastIndexMatched; }
                float angle = calculateAngle((Vector3)tracingPoints[lastIndexMatched], (Vector3)tracingPoints[next]);
            
                if(!float.IsNaN(angle) & (angle != 0)) {
                    nickNack.transform.localEulerAngles = new Vector3 (0, 0, angle);
                }
            }     
            
            
            
            if(isEquivalentToStar == -1) {
                correctAnimation();
            }
        }
        else
        {
            // Leaving the path drops all progress on this part and releases the finger, so the
            // child must begin a new drag on the marker.
            totalWrongAttemptsForCurrentScreen++;
            consecutiveWrongAttempts++;
            lastPosition = Vector3.zero; 
            lastIndexMatched = -1; 
            dragFingerIndex = -1;
            // Reloading the same part restores emptyCanvas from emptyCanvasBackup, which erases
            // the failed stroke and keeps the finished ones.
            LoadSubPartTracingPointLines(alphabetBodyPartIndex);
            TLCSoundManager.getSoundManager().playWrongSound();
			if(consecutiveWrongAttempts >= TLCConstants.MAX_WRONGS_ALLOWED)
            {
                CompleteQuestionWithMaximumWrongAttemps();
            }
        }
    }

    /// <summary>
    /// Abandons the question after too many consecutive misses: blanks the drawing, hides the
    /// markers, destroys the letter objects and loads a new question one second later.
    /// </summary>
    private void CompleteQuestionWithMaximumWrongAttemps()
    {
        // A fresh blank backup makes the next question's first restore start empty.
        emptyCanvasBackup = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource(TLCConstants._EmptyCanvas)) as Texture2D;
        tracedAlphabet.renderer.material.mainTexture = emptyCanvasBackup;

        stopNickNackPulse();
        Utils.Stop(pinkObloo);
        Utils.Disable (pinkObloo);
        Utils.Disable (nickNack);
        Utils.Disable (star);
        consecutiveWrongAttempts = 0;
        ClearTheScreen();
        // LoadQuestionData increments questionsPlayed, so an abandoned question still counts
        // toward the limit of 7.
        Invoke("LoadQuestionData", 1);
    }

    /// <summary>
    /// Ends the owning drag and restarts the marker pulse; the idle prompt is rescheduled even when
    /// the drag end is ignored.
    /// </summary>
    private void FingerGestures_OnFingerDragEnd(int fingerIndex, Vector2 fingerPos)
    {
        CancelInvoke("idleSound");
        Invoke("idleSound", 10.0f);
        bool isDragEndInvalid = (screenTouches == ScreenToucheStatus.Disabled || (dragFingerIndex != fingerIndex) || !isPinkOblooTouchedEachLine);
        if(isDragEndInvalid) { Debug.Log("Returning ...."); Debug.Log("screenTouches: " + screenTouches); return; }
        if(fingerIndex == dragFingerIndex)
        {
            // The pulse also restarts the bubble train when the path has more than three points.
            NickNackPulsateAnimation();
            dragFingerIndex = -1;
        }
    }
    #endregion

    #region Layer creation
    /// <summary>
    /// Creates the empty container that SetBodyPartsOfAlphabetInScreen fills and ClearTheScreen
    /// destroys.
    /// </summary>
    private void loadTracingLinesContainer()
    {
        Debug.Log("In loadTracingLinesContainer Start");
        tracingObjectContainer = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource( TLCConstants._PREFAB + "TracingObjectsContainer")) as GameObject;
        Debug.Log("In loadTracingLinesContainer End");
    }
    #endregion


    #region Brush tracing tools
    
    /// <summary>
    /// Scores a world position against the current part. Two finish tests run first: near the end
    /// point once lastIndexMatched is past the last five points, or within the ending-point radius
    /// once it is past half the points. Otherwise it walks forward from lastIndexMatched, and
    /// finally tests endingRect.
    /// </summary>
    int isPositionValid(Vector3 _position)
    {
        int retValue = 0;
        int middlePointOffset = -1;
        int endpointForWordMatching = 5;
        Vector3 temp = startPosition;
        temp.z = 0;
        int half = tracingPoints.Count/2;
        // Example: 40 points gives half = 20, maxIndex = 35 and oneSixth = 6.
        int maxIndex = tracingPoints.Count - endpointForWordMatching;
        int oneSixth = tracingPoints.Count/6;

        // temp is startPosition with z set to 0, and LoadSubPartTracingPointLines sets
        // startPosition to the part's end point.
        float distanceForStartingAlphabet = Vector3.Distance(_position, temp);
        // With 40 points this test needs lastIndexMatched of 36 or more, the next one 21 or more,
        // and the endingRect test at the bottom 7 or more.
        if(distanceForStartingAlphabet > - TLCConstants.distanceAllowed/2f && distanceForStartingAlphabet < TLCConstants.distanceAllowed/2f && maxIndex < lastIndexMatched)
        {
            retValue = -1;
            return retValue;
        }

        float distanceForEndingPoints = Vector3.Distance(_position, (Vector3)tracingPoints[tracingPoints.Count-1]);
        if(distanceForEndingPoints > - TLCConstants.distanceAllowedForEndingPoints && distanceForEndingPoints < TLCConstants.distanceAllowedForEndingPoints && lastIndexMatched > half)
        {
            Debug.Log ("In last Rect");
            retValue = -1;
            // Touches go off so that no further samples arrive before correctAnimation runs.
            screenTouches = ScreenToucheStatus.Disabled;
            return retValue;
           
        }

        int selectedIndex = 0;
        float maxDistance = 0;

        // Tracks the farthest point seen so far, and while that running maximum stays under
        // distanceAllowed, lastIndexMatched moves to it. With a limit of 50 and distances 10, 20,
        // 15, 90 from index L, the index goes L, then L+1, stays at L+1, then stops at 90, giving
        // result 1.
        for(int k = lastIndexMatched; k < tracingPoints.Count; k++)
        {
            Vector3 tracingPoint = (Vector3)tracingPoints[k];
            float distance = Vector3.Distance(_position, tracingPoint);
            
            if(distance > maxDistance){
                maxDistance = distance;
                selectedIndex = k;
            }
            
            if(selectedIndex >= lastIndexMatched && lastIndexMatched > middlePointOffset - 50 && maxDistance > - TLCConstants.distanceAllowed && maxDistance < TLCConstants.distanceAllowed )
            {    
            	lastIndexMatched = selectedIndex;
                retValue = 1;
                
                if(lastIndexMatched > tracingPoints.Count - 1 && lastIndexMatched > half)
                {
                    // Congratulations message and go to next tracing line;
                    retValue = -1;
                }
            }
        }

        // Fallback finish: an off-path sample inside endingRect counts once more than a sixth of
        // the points have been matched.
        if(retValue == 0 && lastIndexMatched > oneSixth && TLCConstants.rectContainsVector3(endingRect, _position))
        {
            retValue = -1;
            screenTouches = ScreenToucheStatus.Disabled;
            return retValue;
        }
        return retValue;
    }
    #endregion
    /// <summary>
    /// Prompts every 10 s by rescheduling itself: after the preview pass it plays the idle sound
    /// for the part's geometry and letter, and before it, the tracing instruction again. Callers
    /// cancel pending calls first so that only one chain runs.
    /// </summary>
    private void idleSound () 
    {
        //Play after idle and sound for word
        if(isPinkOblooTouchedEachLine) {
            // A first character that ToLower leaves unchanged counts as lower case: 'a' gives
            // true, 'A' false.
            bool is_Lower_case = (currentAlphabetName[0].ToString() == currentAlphabetName[0].ToString().ToLower());
            TLCSoundManager.getSoundManager().playIdleSound(GeometryType, is_Lower_case, currentAlphabetName);
        }
        else {
            playTracingVO(0.0f);
        }
        Invoke("idleSound", 10.0f);
    }
    #region Texture Mapping & Brush Creation

    /// <summary>
    /// Converts a screen touch to canvas pixels by halving world coordinates and offsetting them by
    /// half of emptyImageRect: world (0, 0) maps to (256, 256) and world (-100, 60) to (206, 286).
    /// </summary>
    private Vector2 GetTexturePosition(Vector2 fingerPos) 
    {
        Vector3 worldPos = Utils.GetWorldPos(fingerPos);
        float scale = 0.5f;
        float halfW = emptyImageRect.width/2;
        float halfH = emptyImageRect.height/2;
        return new Vector2(Mathf.Round(scale * worldPos.x + halfW), Mathf.Round(scale * worldPos.y + halfH));
    }

    /// <summary>
    /// Draws a black line on emptyCanvas with the brush's width and hardness; Apply uploads the
    /// changed pixels so the renderer shows them.
    /// </summary>
    void Brush(Vector2 p1, Vector2 p2)
    {
        DrawingLowerCase.NumSamples = AntiAlias;
		
        // A zero end point is replaced by the start, so the call paints only at p1.
        if (p2 == Vector2.zero)
            p2 = p1;
        emptyCanvas = DrawingLowerCase.PaintLine(p1, p2, brush.width, Color.black, brush.hardness, emptyCanvas);
        emptyCanvas.Apply();
    }

    void BrushPoint(Vector2 p1)
    {
        DrawingLowerCase.NumSamples = AntiAlias;
        emptyCanvas = DrawingLowerCase.Paint(p1, brush.width, Color.black, brush.hardness, emptyCanvas);
        emptyCanvas.Apply();
    }

    /// <summary>
    /// Returns the marker to its start and destroys every letter-part object and then the container
    /// itself.
    /// </summary>
    void ClearTheScreen()
    {
        Utils.SetPosition (nickNack, nickNackStartPosition);
        if(Utils.IsNotNull(tracingObjectContainer))
        {
            foreach (Transform t in tracingObjectContainer.transform)
            {
                Destroy(t.gameObject);
            }
        }
        Destroy(tracingObjectContainer);
    }
    #endregion
    #region Load Questions
    /// <summary>
    /// Slides the curtain to y 900 over 1 s and plays its voice-over; Utils.Move is given the name
    /// SlideUpperFrill and this GameObject, which starts the chain.
    /// </summary>
    void SliderCurtainUpward() 
    {
        if(Utils.IsNull(curtain)) { return; }
        Vector3 position = Utils.GetLocalPosition(curtain);
        position.y = 900.0f;
        Utils.Move(curtain, position, 1.0f, "SlideUpperFrill", this.gameObject);
        TLCSoundManager.getSoundManager().playCurtainUpVO();
    }
    
    /// <summary>
    /// Moves the frill to TLCConstants.UPPERFRILL_POSITION_Y over 0.4 s, naming
    /// UpperFrillMovementCompleted the same way.
    /// </summary>
    private void SlideUpperFrill() {
        if(Utils.IsNull(upperFrill)) { return; }
        Vector3 position = Utils.GetLocalPosition(upperFrill);
        position.y = TLCConstants.UPPERFRILL_POSITION_Y;
        Utils.Move(upperFrill, position, 0.4f, "UpperFrillMovementCompleted", this.gameObject);

    }
    
    /// <summary>
    /// Parses the progression property list into gameData and loads the first question; if parsing
    /// fails, it hands over to the tracing-lines game.
    /// </summary>
    private void UpperFrillMovementCompleted() {
        
        TextAsset data = Resources.Load(TLCConstants.PROGRESSION_DATA) as TextAsset;
        bool isParsed = PListManager.ParsePListFile(data.text, ref gameData);
        if(!isParsed) {
            AGGameState.loadNextGameInLoop(AGGameIndex.k_CircusWorld_TracingLines);//Go to TracingLine
        }
        else LoadQuestionData();
    }
    #endregion
    
    /// <summary>
    /// Clears per-question counters and flags, hides the stands-for text, and undoes the reward
    /// layout by restoring tracedAlphabet's scale to 1024 and its parent to the origin.
    /// </summary>
    private void ResetQuestionSpecificData() {
        attempts = 0;       
        lightOnOFFCounter = 0;    
        alphabetBodyParts = 0;
        currentIndexToTrace = 0;  // Reset Index
        consecutiveWrongAttempts = 0;
        totalWrongAttemptsForCurrentScreen = 0;
        isPinkOblooTouchedEachLine = false;
        if(Utils.IsNotNull(alphabetLetterStandsFor)) { Utils.Hide(alphabetLetterStandsFor);    }
        Debug.Log ("alphabetLetterStandsFor End----");
        Utils.SetLocalScale(tracedAlphabet, new Vector3(1024, 1024, 1));
        Utils.SetLocalPosition(tracedAlphabet.transform.parent.gameObject, Vector3.zero); 
        Utils.Stop(rewardImageShownAfterAbraCaDabra); // If paricle still playing stop it
        Utils.Disable(rewardImageShownAfterAbraCaDabra);  // Disble Reward Image Screen
    }
    

    /// <summary>
    /// Moves to the next question or leaves the game: the seventh call reloads the scene, a count
    /// above the teacher tab frequency moves to the next game, and any other count builds a new
    /// question.
    /// </summary>
    void LoadQuestionData()
    {
        CancelInvoke("idleSound");
        questionsPlayed++;
        if(questionsPlayed >= 7) {
            questionsPlayed = 0;
            // Automatically reload this game so questions start repeating.
            Application.LoadLevel(Application.loadedLevelName);
            return;
        }
        else {					
            int tabFrequency = AGGameState.TeacherTabFrequencyForSkillID(TLCConstants.CAT_ID);
            
            // With a tab frequency of 3, calls one to three build questions and the fourth moves
            // on; a frequency of 6 or more never triggers before the reload at 7.
            if(questionsPlayed > tabFrequency)
            {
                LoadNextGame();            	
            }else{
                Debug.Log ("In Load next quesitonStart ----");
                // ResetQuestionSpecificData must run before loadAlphabetData, which reads the
                // currentIndexToTrace, alphabetBodyParts and preview flag it clears; the container
                // must exist before parts are parented to it.
                dataManager.fetchLevelData();
                dataManager.fetchNextQuestionData();
                lettersOnScreen = dataManager.GetLettersOnScreen(); // Question real Data
                letterReported = dataManager.TraceAlphabetInCurrentQuestion; // Reward Strit
                Debug.Log ("BaseTexture Loading Start ----");
                // Each question paints on a fresh copy of the blank canvas.
                emptyCanvas = Instantiate (LoadLocalGame.getAssetAccordingToAvailableResource (TLCConstants._EmptyCanvas)) as Texture2D;
                tracedAlphabet.renderer.material.mainTexture = emptyCanvas;
                Debug.Log ("BaseTexture Loading End ----");
                // Reset Parameters
                ResetQuestionSpecificData();
                loadTracingLinesContainer();
                loadAlphabetData(lettersOnScreen);
                TLCSoundManager.getSoundManager().effectShapeLoad();     
                // currentIndexToTrace is 0 after the reset, so this names the first letter.
                currentAlphabetName = (string)lettersOnScreen[currentIndexToTrace]; // Set Current Alphabet
                playTracingVO (1.0f);
            }
        }
        Debug.Log ("In Load next quesitonEnd ----");
    }
    
    #region Difference b/w Alphabet parts Tss file && Rewards File

    /// <summary>
    /// Creates one grey TracingObject per sub-part of currentAlphabet under the container, layered
    /// by ZOrder. Positions are set only when two or more letters share the screen; with one
    /// letter, each part keeps its prefab position.
    /// </summary>
    void SetBodyPartsOfAlphabetInScreen(ArrayList letters, int alphbetNumberOnScreen, string alphabetName)
    {
        if(Utils.IsNull(currentAlphabet)) { return; }

        Vector3 positionUpdated = Vector3.zero;
        ArrayList subParts = (ArrayList)currentAlphabet["SubParts"];
        
        for(int i = 0; i < subParts.Count; i++)
        {
            // Create a GameObject instance under the TracingObjectContainer GameObject
            GameObject tracingpart = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource(TLCConstants._PREFAB + "TracingObject")) as GameObject;
            Utils.SetParent(tracingpart, tracingObjectContainer);

            // For a first lowercase letter x is fixed at -200 and y shifted by -384; for a first
            // uppercase letter x is unityPosition of Position, 30 left. Later letters get x - 480
            // - 30 and y - 384, so Position (600, 400) gives (90, 16, 0).
            if(letters.Count >= 2) {
                 if(alphbetNumberOnScreen <= 0) {
                      if(alphabetName[0].ToString() == alphabetName[0].ToString().ToLower()) {
                          // Records the first letter's part count so that later lookups can skip
                          // past its objects in the container.
                          alphabetBodyParts = subParts.Count;
                          Vector2 tempPos = TLCConstants.positionFromString((string)currentAlphabet["Position"]);
                            positionUpdated = new Vector3(-200, tempPos.y - 384, 0);
                      }
                      else {
                          alphabetBodyParts = subParts.Count;                       
                          positionUpdated = TLCConstants.unityPosition(TLCConstants.positionFromString((string)currentAlphabet["Position"]));
                          positionUpdated.x += LETTER_X_OFFSET_VALUE;    
                      }
                }
                else { 
                    Vector2 temp = TLCConstants.positionFromString((string)currentAlphabet["Position"]);
                    positionUpdated = new Vector3(temp.x-480+ LETTER_X_OFFSET_VALUE, temp.y-384, 0);
                }


                if(ollyStand != null) {
                    positionUpdated.x += TLCConstants.OFFSET_HANDLE_TRACING_SLICE_ISSUE;
                    tracingpart.transform.localPosition = positionUpdated;
                } else {
                    tracingpart.transform.localPosition = positionUpdated;
                }
            }
           
            Hashtable alphabetPart = (Hashtable)subParts[i];

            
            string TextureName = (string)alphabetPart["ImageName"];
            // "a_LC.png" becomes "TracingLowerCaseLetter_a_iPad-hd"; names without "_LC" only lose
            // the extension.
            TextureName = TextureName.Replace(".png", string.Empty);

            if(TextureName.Contains("_LC")){
                TextureName = TextureName.Replace("_LC", string.Empty);
                TextureName = "TracingLowerCaseLetter_" + TextureName + "_iPad-hd";
            }
            
            Texture2D texture = LoadLocalGame.getAssetAccordingToAvailableResource(TLCConstants._SHAPE_IMAGES + TextureName) as Texture2D;

            tracingpart.renderer.material.mainTexture = texture;
            Utils.SetRGBColor(tracingpart, AGColors.GREY_COLOR);
            int zOrder = (int)alphabetPart["ZOrder"];
            Vector3 updatePosition = Utils.GetLocalPosition(tracingpart);
            // A larger ZOrder gives a more negative z.
            updatePosition.z = -zOrder;
            Utils.SetLocalPosition(tracingpart, updatePosition);
        }
    }

    /// <summary>
    /// Selects the letter at currentIndexToTrace, starts at its first part and loads that part's
    /// path.
    /// </summary>
    void LoadTracingPointsForOneBodyPart(ArrayList letters, ArrayList allAlphabets) {
        string currentletter = (string)letters[currentIndexToTrace];
        foreach(Hashtable alphabet in allAlphabets) {
            if(alphabet["Character"].Equals(currentletter)) {
                // Hashtable.Clone is shallow, so the SubParts list inside is still the one held in
                // gameData.
                currentAlphabet = (Hashtable)alphabet.Clone();
                break;
            }
        }
        alphabetBodyPartIndex = 0;
        LoadSubPartTracingPointLines(alphabetBodyPartIndex);
    }

    /// <summary>
    /// Builds the parts of every letter in order, which leaves currentAlphabet on the last one;
    /// LoadTracingPointsForOneBodyPart then switches back to the letter being traced.
    /// </summary>
    void loadAlphabetData(ArrayList letters)
    {
        Debug.Log ("loadAlphabetData Start");
        ArrayList alphabets = (ArrayList)gameData["Alphabets"];
        for(int k = 0; k < letters.Count; k++)
        {
            string letter = (string)letters[k];
            foreach(Hashtable alph in alphabets)
            {
                if(alph["Character"].Equals(letter))
                {
                    currentAlphabet = (Hashtable)alph.Clone();
                    break;
                }
            }
            SetBodyPartsOfAlphabetInScreen(letters, k, letter);
        }
        
        // Load One Alphabet body part one time with tracing points available
        LoadTracingPointsForOneBodyPart(letters, alphabets);

        Debug.Log ("loadAlphabetData End");

    }

    /// <summary>
    /// Queues the instruction after the delay: an intro clip, "letter_type_small" or
    /// "letter_type_big" by case, then "letter_" plus the letter.
    /// </summary>
    void playTracingVO(float delay) {
        bool is_Lower_case = (currentAlphabetName[0].ToString() == currentAlphabetName[0].ToString().ToLower());
        if(is_Lower_case) {
            TLCSoundManager.getSoundManager().playInstructionVoiceOversWithDelay(new string[]{"Tracing_VO_tracing_building_todo_1", "letter_type_small", "letter_" + currentAlphabetName}, delay);
        }
        else {
            TLCSoundManager.getSoundManager().playInstructionVoiceOversWithDelay(new string[]{"Tracing_VO_tracing_building_todo_1", "letter_type_big", "letter_" + currentAlphabetName}, delay);
        }
    }

    /// <summary>
    /// Appends the sub-part's tracing points to tracingPoints in world coordinates and sets
    /// endingRect. The offsets follow the same three cases as SetBodyPartsOfAlphabetInScreen; with
    /// one letter on screen no offset is added and endingRect keeps its earlier value.
    /// </summary>
    void SetTracingPathForCurrentAlphabetBodyPart(ArrayList allPoints, Hashtable subPart, string alphabetName)
    {
        float X_OFFSET = 0.0f;
        float Y_OFFSET = 0.0f;
        
        if(lettersOnScreen.Count >= 2){
            Vector2 CurrentAlphabetPosition = Vector2.zero;
            Debug.Log("=======CurrentAlphabet:  " + alphabetName[0]);
            if(currentIndexToTrace <= 0){
                if(alphabetName[0].ToString() == alphabetName[0].ToString().ToLower()){
                    CurrentAlphabetPosition = TLCConstants.positionFromString((string)currentAlphabet["Position"]);
                    X_OFFSET = -200;
                    Y_OFFSET = CurrentAlphabetPosition.y - 384; 
                    endingRect = TLCConstants.rectFromString((string)subPart["EndingRect"]);
                    endingRect.x += X_OFFSET;
                    endingRect.y += Y_OFFSET;
                    Debug.Log("=======CurrentAlphabet Check1:");
                }
                else{
                    CurrentAlphabetPosition = TLCConstants.positionFromString((string)currentAlphabet["Position"]);
                    X_OFFSET = CurrentAlphabetPosition.x - 512 + LETTER_X_OFFSET_VALUE; // To Match whole line with respect to screen
                    Y_OFFSET = CurrentAlphabetPosition.y - 384; 
                    endingRect = TLCConstants.rectFromString((string)subPart["EndingRect"]);
                    endingRect.x += X_OFFSET;
                    endingRect.y += Y_OFFSET;
                    Debug.Log("=======CurrentAlphabet Check2:");
                }
            }else{
                CurrentAlphabetPosition = TLCConstants.positionFromString((string)currentAlphabet["Position"]);
                X_OFFSET = CurrentAlphabetPosition.x - 480 + LETTER_X_OFFSET_VALUE; 
                Y_OFFSET = CurrentAlphabetPosition.y - 384; 
                endingRect = TLCConstants.rectFromString((string)subPart["EndingRect"]);
                endingRect.x += X_OFFSET;
                endingRect.y += Y_OFFSET;
                Debug.Log("=======CurrentAlphabet Check3:");
            }
            
        }
        
        if(Utils.IsNotNull(allPoints) && allPoints.Count > 0)
            foreach(string point in allPoints)
        {
                // Each point string goes through positionFromString and unityPosition before the
                // offsets are added.
                Vector3 p = TLCConstants.unityPosition(TLCConstants.positionFromString(point));
                if (ollyStand != null) {
                    tracingPoints.Add(new Vector3(p.x + X_OFFSET + TLCConstants.OFFSET_HANDLE_TRACING_SLICE_ISSUE, p.y + Y_OFFSET, p.z));
                }
                else {
                    tracingPoints.Add(new Vector3(p.x + X_OFFSET, p.y + Y_OFFSET, p.z));
                }
        }
    }

    
    /// <summary>
    /// Angle in degrees of the line from startPt to endPt, counter-clockwise from +x, in the range
    /// -180 to 180: (0, 0) to (0, 10) gives 90.
    /// </summary>
    float calculateAngle(Vector3 startPt, Vector3 endPt) {
        float deltaY = endPt.y - startPt.y;
        float deltaX = endPt.x - startPt.x;
        float angle = Mathf.Atan2(deltaY, deltaX)*Mathf.Rad2Deg;
        Debug.Log("angle calculated is " + angle + "start pt " + startPt + "end pt " + endPt);
        return angle;    
    }

    /// <summary>
    /// Loads one part of currentAlphabet: rebuilds tracingPoints, brings that part's object
    /// forward, and sets up either the obloo preview or the marker and star for tracing. Touches
    /// are turned back on here after a tap or a finished part.
    /// </summary>
    private void LoadSubPartTracingPointLines(int subPartIndex)
    {
        Debug.Log ("LoadSubPartTracingPointLines Start");

        ArrayList subpoints = null;
        Hashtable subPart = null;
        string currentLetter = null;

        ArrayList subParts = (ArrayList)currentAlphabet["SubParts"];
        currentLetter = (string)currentAlphabet["Character"];
        totalAlphabetParts = subParts.Count;

        // An index past the last part leaves subPart null, and tracingPoints is not rebuilt.
        if(subPartIndex < subParts.Count)
            subPart = (Hashtable)subParts[subPartIndex];

        if(Utils.IsNotNull(subPart))
        {
            subpoints = (ArrayList)subPart["TracingPointsLine"];
            tracingPoints = new ArrayList();
        }

        SetTracingPathForCurrentAlphabetBodyPart(subpoints, subPart, currentLetter);
        
        // Index 0 is the container's own Transform, so parts start at 1; the second letter's parts
        // start after alphabetBodyParts of them.
        Transform[] subObjectsOfContainer = tracingObjectContainer.GetComponentsInChildren<Transform>();
        GameObject partObject = null;
        Vector3 pos = Vector3.zero;

        for(int i = 0; i < subParts.Count; i++)
        {		
            Transform subObj = null;
            if(currentIndexToTrace <= 0) {
                subObj = subObjectsOfContainer[i+1];
                partObject = subObj.gameObject;
            }
            else {
                subObj = subObjectsOfContainer[alphabetBodyParts + i+1];
                partObject = subObj.gameObject;
            }
            
            // The active part is lifted to z -90, and the others return to their ZOrder depth.
            if(i == subPartIndex) {

                pos = Utils.GetLocalPosition(partObject);
                pos.z = -90;  //Set the body part top on others
                Utils.SetLocalPosition(partObject, pos);
            }
            else {
                Hashtable alph = (Hashtable)subParts[i];
                int zOrder = (int)alph["ZOrder"];

                pos = Utils.GetLocalPosition(partObject);
                pos.z = -zOrder;  //Set the body part top on others
                Utils.SetLocalPosition(partObject, pos);
            }

            // In tracing mode, parts after the current one turn grey and the current and earlier
            // ones white; during the preview pass colours are left to the tap handler.
            if(i > subPartIndex && isPinkOblooTouchedEachLine){
                Utils.SetRGBColor(partObject, AGColors.GREY_COLOR);
            }
            else if( isPinkOblooTouchedEachLine){
                Utils.SetRGBColor(partObject, AGColors.WHITE_COLOR);
            }
        }

        // Preview pass: the obloo pops up on the first tracing point while the marker and star
        // stay hidden.
        if(!isPinkOblooTouchedEachLine) {
            Utils.Stop(pinkObloo);
            setPinkObloo();
            Utils.Disable(nickNack);
            Utils.Disable(star);

            
            
            pos = (Vector3)tracingPoints[0];
            pos.z = pinkObloo.transform.position.z;           
            pinkObloo.transform.position = pos;
    
            
            // On the airplane skin the obloo faces the sixth point, or is set to 90 degrees when
            // the path has five points or fewer.
            if(currentSkin == AGGameBuildIndex.k_Tracing_Lowercase_Airplane) {
                Vector3 start = (Vector3)tracingPoints[0];
                if(tracingPoints.Count > 5) {
                    Vector3 head = (Vector3)tracingPoints[5];
                    float angle = calculateAngle(start, head);
                    pinkObloo.transform.localEulerAngles = new Vector3 (0, 0, angle);
                }
                else {
                    pinkObloo.transform.localEulerAngles = new Vector3 (0,0,90);
                }
            }
        }
        else if(isPinkOblooTouchedEachLine) {
            // Tracing pass: restores the canvas from the last snapshot, shows and pulses the
            // marker and star, and places the marker on the first point and the star on the last.
            Utils.Disable(pinkObloo);
            CancelInvoke("idleSound");
            // The first idle prompt comes 2 s after each part loads.
            Invoke("idleSound", 2.0f);
            if(Utils.IsNotNull(emptyCanvasBackup)) {
                Destroy(emptyCanvas);
                emptyCanvas = Instantiate(emptyCanvasBackup) as Texture2D;
                Utils.SetTexture(tracedAlphabet, emptyCanvas);
            }
            Utils.SetLocalPosition(partObject, pos);
            Utils.Enable(nickNack);
            Utils.Enable(star);
            NickNackPulsateAnimation();
            StarPulsateAnimation();
            pos = (Vector3)tracingPoints[0];
            pos.z = Utils.GetPosition(nickNack).z;
            
            if(currentSkin == AGGameBuildIndex.k_Tracing_Lowercase_Airplane) {
                Vector3 start = (Vector3)tracingPoints[0];
                if(tracingPoints.Count > 5) {
                    Vector3 head = (Vector3)tracingPoints[5];
                    float angle = calculateAngle(start, head);
                    nickNack.transform.localEulerAngles = new Vector3 (0, 0, angle);
                }
                else {
                    nickNack.transform.localEulerAngles = new Vector3 (0,0,90);
                }
            }
            
            Utils.SetPosition(nickNack, pos);
            // ClearTheScreen and the wrong-attempt reset return the marker to this point.
            nickNackStartPosition = pos;
            
            Vector3 endPoint = (Vector3)tracingPoints[tracingPoints.Count - 1];
            endPoint.z = -200; // Star should be behind nick nack plane
			
            Utils.SetPosition(star, endPoint);
            startPosition = endPoint;
            GeometryType = (string)subPart["GeometryType"];
        }
        screenTouches = ScreenToucheStatus.Enabled;
        Debug.Log ("LoadSubPartTracingPointLines End");
    }

    /// <summary>
    /// Plays a pop, scales the obloo to 68 over 0.2 s and enables it after 0.3 s; the scale tween
    /// is given PinkOblooPulsateAnimation by name.
    /// </summary>
    void setPinkObloo() {
        TLCSoundManager.getSoundManager().playOneShotEffect("Tracing_SFX_Oobloo_pop_01");
        Invoke("ShowObloo", 0.3f);
		Utils.Scale(pinkObloo, new Vector3(68,68,1), 0.2f, "PinkOblooPulsateAnimation", this.gameObject);
    }
    
    void ShowObloo() {
        Utils.Enable(pinkObloo);
    }
    /// <summary>
    /// The star animation starts from the current part's last point, moved to z -400.
    /// </summary>
    void AnimateStarIncrement()
    {
        Vector3 position = (Vector3)tracingPoints[tracingPoints.Count - 1];
        position.z = -400.0f;
        AGGameState.AnimateStarFromPosition(position);
    }
    
    /// <summary>
    /// Runs when a part is finished: stops the markers and effects, flashes the lights and
    /// advances. Remaining parts load next; a new letter restarts the preview pass; after the last
    /// letter the screen is saved and rewarded and the next question loads 6 s later.
    /// </summary>
    void correctAnimation()
    {
        stopNickNackPulse();
        Utils.Stop(pinkObloo);
        Utils.Disable(nickNack);
        Utils.Disable(star);
        Utils.Disable(pinkObloo);
		
        float delayTime = 6.0f;
        	
        TurnONLights();
        alphabetBodyPartIndex++;  // Increment Body Parts
        // Clears drag progress so that the next part starts fresh.
        lastPosition = Vector3.zero; 
        lastIndexMatched = -1; 
        dragFingerIndex = -1;
      	consecutiveWrongAttempts = 0;
        if(alphabetBodyPartIndex >= totalAlphabetParts)
        {
        	currentIndexToTrace++;
			lightOnOFFCounter = 0;
            if(currentIndexToTrace < lettersOnScreen.Count)
            {
				// Load another alphabet body parts
                alphabetBodyPartIndex = 0;// Since New alphabet is set so reset here
                string letter = (string)lettersOnScreen[currentIndexToTrace];
                ArrayList alphabets = (ArrayList)gameData["Alphabets"];
                foreach(Hashtable alph in alphabets)
                {
                    if(alph["Character"].Equals(letter))
                    {
                        currentAlphabet = (Hashtable)alph.Clone();
                        break;
                    }
                }
                currentAlphabetName = (string)lettersOnScreen[currentIndexToTrace]; // Set Current Alphabet
                
                // Each new letter gets its own obloo preview pass.
                isPinkOblooTouchedEachLine = false;
                // The snapshot includes the finished letter's strokes, so they stay visible while
                // the next letter is traced.
                emptyCanvasBackup = Instantiate (emptyCanvas) as Texture2D;
                Utils.Stop(pinkObloo);
                LoadSubPartTracingPointLines(alphabetBodyPartIndex);
          
			}else{
                // compare counter with xml for question count
                screensPlayed++;
                currentIndexToTrace = 0; // Reset index for tracing letters
				
                AnimateStarIncrement();
                // Saves the finished drawing as PNG through dataManager.
                calculateResult();

                // Both branches run the same reward; the only difference is that reaching
                // QuestionInSet sets screensPlayed back to 0.
                if(screensPlayed < dataManager.QuestionInSet) {
                    // Play abracadabra
                    if(currentSkin == AGGameBuildIndex.k_Tracing_Lowercase_Airplane) {
                        TLCSoundManager.getSoundManager().playAbraCaDabra();
                    }
                    
                    playTracingCompleteAnim();
                    SetTracedAlphbetStandsFor(); // Set Displayed letter
                    AnimateTracedAlphabetUpSide();
                    ClearTheScreen();
                    // These stay at -1 and 0 until LoadQuestionData loads the next letter 6 s
                    // later.
                    alphabetBodyPartIndex = -1;
                    totalAlphabetParts = 0; // Reseting this data is very important for one analysward data for LoadSubpartPath uses this parmeter
                    
                    // The next question's first restore starts from a blank canvas.
                    emptyCanvasBackup = Instantiate( LoadLocalGame.getAssetAccordingToAvailableResource(TLCConstants._EmptyCanvas)) as Texture2D;
                    
                    Invoke("LoadQuestionData", delayTime);
                    
                } else {
                    screensPlayed = 0;
                    currentIndexToTrace = 0; // Reset index for tracing letters
                    delayTime = 6.0f;
                    
                    // Play abracadabra
                    if(currentSkin == AGGameBuildIndex.k_Tracing_Lowercase_Airplane) {
                        TLCSoundManager.getSoundManager().playAbraCaDabra();
                    }
                    
                    playTracingCompleteAnim();
                    SetTracedAlphbetStandsFor(); // Set Displayed letter
                    AnimateTracedAlphabetUpSide();
                    ClearTheScreen();
                    alphabetBodyPartIndex = -1;
                    totalAlphabetParts = 0; // Reseting this data is very important for one analysward data for LoadSubpartPath uses this parmeter

                    emptyCanvasBackup = Instantiate( LoadLocalGame.getAssetAccordingToAvailableResource(TLCConstants._EmptyCanvas)) as Texture2D;
                    
                    Invoke("LoadQuestionData", delayTime);

                }
            }
        }
        else
        {
            // More parts remain: the snapshot keeps the stroke just finished before the next part
            // loads.
            emptyCanvasBackup = Instantiate(emptyCanvas) as Texture2D;
            LoadSubPartTracingPointLines(alphabetBodyPartIndex);
            Utils.Stop(pinkObloo);
            // Load another body parts with tracing point without disturbing prevoius one
        }
    }

    /// <summary>
    /// Encodes the texture shown on tracedAlphabet as PNG and passes the bytes to
    /// dataManager.saveScreenshot.
    /// </summary>
    void calculateResult()
    {
       Texture2D retTex = (Texture2D)this.tracedAlphabet.renderer.material.mainTexture;
       byte[] bytes = retTex.EncodeToPNG();
       dataManager.saveScreenshot(bytes);
    }
    #region Play Tracing Complete Animation & Set Reward Image
    /// <summary>
    /// Chooses the reward word and starts its reveal. For wh, sh, th and ch the word is drawn from
    /// a fixed list; int Range excludes the upper bound, so (2, 6) gives 2 to 5, one value per
    /// word. Other values take a random RewardImage entry of currentAlphabet without ".png".
    /// </summary>
    void playTracingCompleteAnim()
    {
        int rand = 0;
        if (letterReported=="wh")
        {
            rand = UnityEngine.Random.Range (1, 3);
            if (rand == 1)//random value
                letterReported="Whistle";
            else if(rand==2)
                letterReported="Whip";

        }else if (letterReported=="sh")
        {
            rand = UnityEngine.Random.Range (2, 6);
            if (rand==2)
                letterReported="Shark";
            else if(rand==3)
                letterReported="Shell";
            else if(rand==4)
                letterReported="Ship";
            else if(rand==5)
                letterReported="Shoe";
        
        }else if (letterReported=="th")
        {
            rand=UnityEngine.Random.Range(1,4);
            switch(rand)
            {
                case 1: letterReported="Thorn";
                    break;
                case 2: letterReported="Three";
                    break;
                case 3: letterReported="Thumb";
                    break;
            }
        }
        else if (letterReported=="ch")
        {
            rand=UnityEngine.Random.Range(1,4);
            if (rand==1)
                letterReported="Cherry";
            else if(rand==2)
                letterReported="Chicken";
            else if(rand==3)
                letterReported="Chipmunk";
        }
        else
        {
            // currentAlphabet holds the last letter traced on this screen.
            ArrayList imageArray = (ArrayList)currentAlphabet["RewardImage"];
            rand = UnityEngine.Random.Range(0, imageArray.Count); // To Select Random Image to diaplay on Screen for Each Letter
            letterReported = (string)imageArray[rand];
            letterReported = letterReported.Replace(".png", string.Empty);
            SetTracedAlphbetStandsFor(); 
        }
        Debug.Log ("currentSkin " + currentSkin) ;
        // Party and monsters skins fly the magic particles to (0, -80, -150) over 0.7 s and reveal
        // the reward when the tween completes; other skins reveal it after the same 0.7 s through
        // Invoke.
        if(currentSkin == AGGameBuildIndex.k_Tracing_Lowercase_Party)
        {
            magicParticleSystem.transform.position = new Vector3(-417.4621f, -253.5084f, -150);
            magicParticleSystem.particleSystem.Play();
            iTween.MoveTo(magicParticleSystem, iTween.Hash("position", new Vector3(0, -80f, -150f), "time", 0.7f, "oncomplete", "showObject", "oncompletetarget", gameObject, "easetype", iTween.EaseType.linear));
        }
        else if (currentSkin == AGGameBuildIndex.k_Tracing_Lowercase_III_monsters)
        {
            magicParticleSystem.transform.position = new Vector3(0, -253.5084f, -150); 
            magicParticleSystem.particleSystem.Play();
            iTween.MoveTo(magicParticleSystem, iTween.Hash("position", new Vector3(0, -80f, -150f), "time", 0.7f, "oncomplete", "showObject", "oncompletetarget", gameObject, "easetype", iTween.EaseType.linear));
        }
        else {
            Invoke("showObject", 0.7f);
        } 
        
        Debug.Log ("LetterReported is: " + letterReported);
        playVOForTracedLetter (letterReported);
    }
    
    /// <summary>
    /// Chooses the phonics clip from the reward word's first character, which the cases expect in
    /// upper case; for C, S, T and W the first two characters choose the digraph clip, so "Shell"
    /// gives "sound_sh" and "Star" "sound_s". Then queues that clip and "word_" plus the word after
    /// 2 s.
    /// </summary>
    void playVOForTracedLetter (string letter){
        string vo = null;
        float delay = 2.0f;
        switch(letter[0]) {
            case 'A': 
                vo = "sound_a";
                break;
                
            case 'B':
                vo = "sound_b";
                break;

            case 'C':
                if(letter.Substring(0, 2) == "Ch") {
                    vo = "sound_ch";
                }
                else {
                    vo = "sound_c";
                }
                break;
            case 'D':
                vo = "sound_d";
                break;
            case 'E':
                vo = "sound_e";
                break;
            case 'F':
                vo = "sound_f";
                break;
            case 'G':
                vo = "sound_g";
                break;

            case 'H':
                vo = "sound_h";
                break;

            case 'I':
                vo = "sound_i";
                break;

            case 'J':
                vo = "sound_j";
                break;
           
            case 'K':
                vo = "sound_k";
                break;

            case 'L':
                vo = "sound_l";
                break;

            case 'M':
                vo = "sound_m";
                break;
            case 'N':
                vo = "sound_n";
                break;
            case 'O':
                vo = "sound_o";
                break;

            case 'P':
                vo = "sound_p";
                break;

            case 'Q':
                vo = "sound_q";
                break;

            case 'R':
                vo = "sound_r";
                break;

            case 'S':
                if(letter.Substring(0, 2) == "Sh") {
                    vo = "sound_sh";
                }
                else {
                    vo = "sound_s";
                }
              Debug.Log("Letter is:" + letter);
              Debug.Log("Letter is:" + letter.Substring(0, 2));
              Debug.Log("Letter Sounding:" + vo);
                break;
            case 'T':
                if(letter.Substring(0, 2) == "Th") {
                    vo = "sound_th";
                }
                else {
                    vo = "sound_t";
                }
                break;

            case 'U':
                vo = "sound_u";
                break;

            case 'V':
                vo = "sound_v";
                break;

            case 'W':
                if(letter.Substring(0, 2) == "Wh") {
                    vo = "sound_wh";
                }
                else {
                    vo = "sound_w";
                }
                break;

            case 'X':
                vo = "sound_x";
                break;

            case 'Y':
                vo = "sound_y";
                break;

            case 'Z':
                vo = "sound_z";
                break;
        }
		
        TLCSoundManager.getSoundManager().playInstructionVoiceOversWithDelay(new string[]{vo, "word_" + letter}, delay);
    }
    /// <summary>
    /// Shows the reward image object and passes it the reward word.
    /// </summary>
    void showObject()
    {
        Utils.Enable (rewardImageShownAfterAbraCaDabra);
        tracingLowerCaseRewardImage.setObject(letterReported);
    }

    /// <summary>
    /// Moves tracedAlphabet's parent to (0, 191.534, -110) and shrinks the letter to 175 over 1 s;
    /// ResetQuestionSpecificData restores both.
    /// </summary>
    void AnimateTracedAlphabetUpSide()
    {
        if(tracedAlphabet == null) { return; }
        Vector3 newScale = new Vector3(175, 175, 1);
        Vector3 newPosition = new Vector3(0, 191.534f, -110);
        iTween.MoveTo(tracedAlphabet.transform.parent.gameObject, iTween.Hash("position", newPosition, "time", 1f, "oncompletetarget", gameObject, "easetype", iTween.EaseType.linear));
        iTween.ScaleTo(tracedAlphabet, iTween.Hash("scale", newScale, "time", 1f, "oncompletetarget", gameObject, "easetype", iTween.EaseType.linear));
    }
	

    /// <summary>
    /// Puts the reward word into the stands-for TextMesh and shows it; returns if that object is
    /// not assigned.
    /// </summary>
    void SetTracedAlphbetStandsFor()
    {
        if(Utils.IsNull(alphabetLetterStandsFor)) { return;}
       
        Utils.Show (alphabetLetterStandsFor);
        alphabetLetterStandsFor.GetComponent<TextMesh>().text = letterReported;

    }
    #endregion
    
    #endregion
    /// <summary>
    /// Leaves this game for the next one in the loop.
    /// </summary>
    void LoadNextGame()
    {
        AGGameState.loadNextGameInLoop (AGGameIndex.k_CircusWorld_TracingLowerCase); //Go to TracingLowerCase
    }
    
    
    /// <summary>
    /// Stops the marker and star tweens and restores their base scales, so the next pulse, which
    /// multiplies the current scale, starts from a fixed size; also stops the bubble train.
    /// </summary>
    void stopNickNackPulse() 
    {
        Utils.Stop(nickNack);
        nickNack.transform.localScale = new Vector3(81.0f, 81.0f, 1.0f);
        Utils.Stop(star);
        star.transform.localScale = new Vector3(103.0f, 101.0f, 1.0f);
        
        stopBubblesAnimation();
    }
    
    #region Bubbles Animation methods
    
    /// <summary>
    /// Starts a new bubble list and calls createBubbles at once and then every 0.5 s until
    /// stopBubblesAnimation cancels it.
    /// </summary>
    private void playBubblesAnimation() {
        TLCSoundManager.getSoundManager().effectBubbleTrain();
        bubbleTrain = new ArrayList();
        InvokeRepeating("createBubbles", 0.0f, 0.5f);
    }
    
    /// <summary>
    /// Destroys every live bubble and clears the list; returns at once when no train is running.
    /// </summary>
    private void stopBubblesAnimation() {
        CancelInvoke("createBubbles");
        
        if(bubbleTrain == null) return;
        foreach(GameObject bb in bubbleTrain) {
            iTween.Stop(bb);
            Destroy(bb);
        }
        bubbleTrain = null;
    }
    
    /// <summary>
    /// Releases one to three bubbles of random colour from the last matched tracing point and sends
    /// each along the rest of the path.
    /// </summary>
    private void createBubbles() {    
        int initialIndex = lastIndexMatched;
        
        if(initialIndex == - 1) {
            initialIndex = 0;
        }

        int bubblesToRelease = UnityEngine.Random.Range(1,4);
        
        for(int b = 0; b < bubblesToRelease; b++) {
            
            GameObject bubble = null;
            
            int rnd = UnityEngine.Random.Range(0,5);
            switch(rnd) {
                case 0:
                    bubble = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource(TLCConstants._PREFAB + "BubbleYellow")) as GameObject;
                    break;
                case 1:
                    bubble = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource(TLCConstants._PREFAB + "BubbleBlue")) as GameObject;
                    break;
                case 2:
                    bubble = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource(TLCConstants._PREFAB + "BubbleDarkBlue")) as GameObject;
                    break;
                case 3:
                    bubble = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource(TLCConstants._PREFAB + "BubbleGreen")) as GameObject;
                    break;
                case 4:
                    bubble = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource(TLCConstants._PREFAB + "BubblePink")) as GameObject;
                    break;
                default:
                    bubble = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource(TLCConstants._PREFAB + "BubbleBlue")) as GameObject;
                    break;
            }
            

            Vector3 pos;
            if(initialIndex >= tracingPoints.Count) {
                pos = (Vector3)tracingPoints[0];   
            }
            else {
                pos = (Vector3)tracingPoints[initialIndex];
            }
            
            int offsetX = 0;
            int offsetY = 0;
            float scale, speed;
            
            switch(bubblesToRelease) {
                case 1:
                    scale = 0.8f;       // 20% Smaller, as small as 15 px in diameter.
                    speed = 0.70f;     // 35% Slower, between 80 and 120 px/s, .5 sec to 1 sec per trip.
                    break;
                case 2:
                    scale = 0.4f;       // 60% Smaller, as small as 8 px in diameter.
                    speed = 0.85f;     // 15% Slower, between 95 and 155 px/s, .5 sec to 1.74 sec per trip.
                    // With int bounds the offset is -20 to 19 units.
                    offsetX = UnityEngine.Random.Range(-20,20);
                    offsetY = UnityEngine.Random.Range(-20,20);
                    break;
                case 3:
                    scale = 0.333f;     // 66.6% Smaller, as small as 7 px in diameter.
                    speed = 1.0f;       // Standard speed, between 112 and 180 px/s, .5 sec to 1.5 sec per trip.
                    offsetX = UnityEngine.Random.Range(-20,20);
                    offsetY = UnityEngine.Random.Range(-20,20);
                    break;
                default:
                    scale = 0.8f;       // 20% Smaller, as small as 15 px in diameter.
                    speed = 0.70f;     // 35% Slower, between 80 and 120 px/s, .5 sec to 1 sec per trip.
                    break;
            }

            pos.x += offsetX;
            pos.y += offsetY;
            pos.z = 0;
            
            Vector3 scaleWas = bubble.transform.localScale;
            scaleWas.x *= scale;
            scaleWas.y *= scale;
            
            bubbleTrain.Add(bubble);
            
            bubble.transform.parent = bubblesLayer.transform;
            bubble.transform.localPosition = pos;
            bubble.transform.localScale = scaleWas;

            // The path covers the points from the start index to the end; with 10 points and
            // initialIndex 4 it holds 6.
            int chunk = tracingPoints.Count - initialIndex;
            Vector3[] path = new Vector3[chunk];
            
            for(int k=initialIndex; k < tracingPoints.Count; k++) {

                if(k == - 1)
                    k = 0;
                
                Vector3 p = (Vector3)tracingPoints[k];
                
                p.x += offsetX;
                p.y += offsetY;
                p.z = -100.0f;
                
                path[k-initialIndex] = p;
            }
            
            // Base speed 180 is scaled by the bubble count's factor, so two bubbles move at 153.
            float tmpSpeed = 180.0f * speed;
            
            // A path of two points or fewer gets no tween, so that bubble stays where it was
            // placed until stopBubblesAnimation destroys it.
            if (path.Length > 2)
            {
                iTween.MoveTo(bubble, iTween.Hash("path", path, "speed", tmpSpeed, "oncomplete", "bubblePathComplete", "oncompletetarget", gameObject, 
                        "oncompleteparams", bubble, "easetype", iTween.EaseType.linear)); 
            }
        }
    }

    /// <summary>
    /// Called when a bubble's path tween finishes; removes it from the train before destroying it.
    /// </summary>
    private void bubblePathComplete(GameObject bubble) {
        
        bubbleTrain.Remove(bubble);
        Destroy(bubble);
    }
    #endregion

    #region Pulsate
    /// <summary>
    /// Stops the marker effects, then starts an endless ping-pong between the obloo's current scale
    /// and 12% larger, so 68 swings to 76.16.
    /// </summary>
    private void PinkOblooPulsateAnimation() {
        stopNickNackPulse();
        Vector3 scaleWas = pinkObloo.transform.localScale;
        scaleWas.x *= 1.12f;
        scaleWas.y *= 1.12f;
        iTween.ScaleTo(pinkObloo, iTween.Hash("scale", scaleWas, "time", 0.35f, "looptype",iTween.LoopType.pingPong,"easeType", 
                iTween.EaseType.linear, "oncompletetarget", gameObject));      
    }

    /// <summary>
    /// Same pulse for the marker at 0.3 s per leg, from its base of 81 to about 90.7, and starts
    /// bubbles when the path has more than three points.
    /// </summary>
    private void NickNackPulsateAnimation() {
    
        if(tracingPoints.Count > 3) {
            playBubblesAnimation();
        }
        
        Vector3 scaleWas = nickNack.transform.localScale;
        scaleWas.x *= 1.12f;
        scaleWas.y *= 1.12f;
        iTween.ScaleTo(nickNack, iTween.Hash("scale", scaleWas, "time", 0.30f, "looptype",iTween.LoopType.pingPong,"easeType", 
                iTween.EaseType.linear, "oncompletetarget", gameObject));
    }
    
    /// <summary>
    /// Same pulse for the star; stopNickNackPulse ends it and restores the base scale.
    /// </summary>
    void StarPulsateAnimation()
    {
        Vector3 scaleWas = star.transform.localScale;
        scaleWas.x *= 1.12f;
        scaleWas.y *= 1.12f;
        iTween.ScaleTo(star, iTween.Hash("scale", scaleWas, "time", 0.35f, "looptype",iTween.LoopType.pingPong,"easeType", 
                iTween.EaseType.linear));
    }
    #endregion
	
    #region Lights animation		
    /// <summary>
    /// Switches the six lights off one after another, 0.1 s apart.
    /// </summary>
    void TurnOFFLights()
    {
        LightFirstOFF();
        Invoke("LightSecondOFF", 0.1f);
        Invoke("LightThirdOFF", 0.2f);
        Invoke("LightFourthOFF", 0.3f);
        Invoke("LightFifthOFF", 0.4f);
        Invoke("LightSixthOFF", 0.5f);
    }
	
    /// <summary>
    /// Plays the light sound and switches the six lights on 0.1 s apart, then off from 0.6 s. The
    /// first flash after a reset uses effectLights(true, false), the flash whose count equals
    /// totalAlphabetParts uses (false, true), and all others use (false, false).
    /// </summary>
    void TurnONLights()
    {
        lightOnOFFCounter++;
        if(lightOnOFFCounter == 1){
            TLCSoundManager.getSoundManager().effectLights(true,false);
        }else if(lightOnOFFCounter == totalAlphabetParts){
            TLCSoundManager.getSoundManager().effectLights(false,true);
        }else{
            TLCSoundManager.getSoundManager().effectLights(false, false);
        }
        
        LightFirstON();
        Invoke("LightSecondON", 0.1f);
        Invoke("LightThirdON", 0.2f);
        Invoke("LightFourthON", 0.3f);
        Invoke("LightFifthON", 0.4f);
        Invoke("LightSixthON", 0.5f);
        Invoke("TurnOFFLights", 0.6f);
    }
    void LightFirstON()
    {
        Lights[0].SetActive (true);
    }
    void LightSecondON()
    {
        Lights[1].SetActive (true);
    }
    void LightThirdON()
    {
        Lights[2].SetActive (true);
    }
    void LightFourthON()
    {
        Lights[3].SetActive (true);
    }
    void LightFifthON()
    {
        Lights[4].SetActive (true);
    }
    void LightSixthON()
    {
        Lights[5].SetActive (true);
    }
    void LightFirstOFF()
    {
        Lights[0].SetActive (false);
    }
    void LightSecondOFF()
    {
        Lights[1].SetActive (false);
    }
    void LightThirdOFF()
    {
        Lights[2].SetActive (false);
    }
    void LightFourthOFF()
    {
        Lights[3].SetActive (false);
    }
    void LightFifthOFF()
    {
        Lights[4].SetActive (false);
    }
    void LightSixthOFF()
    {
        Lights[5].SetActive (false);
    }
    #endregion

    #region Unregister Finger Gestures
    void UnRegisterFingerGestureEvents()
    {
		FingerGestures.OnFingerTap -= FingerGestures_OnFingerTap;
        FingerGestures.OnFingerDragBegin -= FingerGestures_OnFingerDragBegin;
        FingerGestures.OnFingerDragMove -= FingerGestures_OnFingerDragMove;
        FingerGestures.OnFingerDragEnd -= FingerGestures_OnFingerDragEnd;
	}

    /// <summary>
    /// Cancels a pending question load and removes the gesture handlers, so the static events stop
    /// calling this component.
    /// </summary>
    void OnDisable()
    {
        CancelInvoke("LoadQuestionData");
        UnRegisterFingerGestureEvents();
    }
    #endregion


}
