/*
 * Runs one drawing and coloring screen. Awake lays out the toolbar and Start builds a
 * twelve-button color deck, then a shape object drops in on a bounce tween. When the tween
 * finishes, touch is enabled and FingerGestures taps and drags become brush dots, strokes or flood
 * fills on the textures of the shape's materials. selectedMenu, brush width and hardness, and
 * currentColor together decide what each touch does. The camera button hides the UI, captures the
 * screen in a coroutine and tweens the capture away. destroyScreenShot then restores the UI and
 * loadNextShape moves to the next level or the next game.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SHW_DS_GameController : MonoBehaviour
{
    public GameObject dataPath;

    /// <summary>
    /// Starts as DS_Menu.paint because the enum's zero value is paint, so before any tool button is
    /// tapped, taps on the shape paint dots.
    /// </summary>
    private DS_Menu selectedMenu;
    public GameObject deck;
    public GameObject colors_Parent;
    /// <summary>
    /// The three brush buttons set brush sizes 10/16, 6/12 and 3/6 (width/hardness), and their
    /// icons swap between active and inactive textures.
    /// </summary>
    public GameObject ui_PaintBrush;
    public GameObject ui_PaintBrush_2;
    public GameObject ui_PaintBrush_3;
    public GameObject ui_BucketFill;
    public GameObject ui_Camera;
    public GameObject ui_shapesMenu;
    public GameObject ui_backButton;
    /// <summary>
    /// Carries the SHW_DS_MainMenu component; it is tweened to z -475 when the menu button is
    /// tapped, and showMenu fills it afterwards.
    /// </summary>
    public GameObject _MenuObject;
    /// <summary>
    /// Awake instantiates the ChildInfo prefab when nothing is assigned here, so assignScreenShot
    /// can deactivate it without a null check.
    /// </summary>
    public GameObject childInfo;
    /// <summary>
    /// Recreated for every level by createShape; each collider under it is a part whose name,
    /// parsed as an int, indexes shape.renderer.materials.
    /// </summary>
    private GameObject shape;
    private GameObject colorLabel;
    /// <summary>
    /// Receives a fresh copy of the empty tracing texture each time createBaseTextureForPainting
    /// runs.
    /// </summary>
    public GameObject drawingObj;
    
    public Texture2D baseTex;
    
    /// <summary>
    /// These three exist only between takeScreenShot and destroyScreenShot; destroyScreenShot nulls
    /// them after destroying the frame.
    /// </summary>
    private GameObject screenShotFrame;
    private GameObject shapeTextObj;
    private GameObject screenShot;

    /// <summary>
    /// Stays false until the shape has landed (initialSetupOfEnvironment), and
    /// changeAllObjectsRendererSettings clears it while a screenshot is shown; the drag handlers
    /// check it, the tap handler does not.
    /// </summary>
    private bool touchEnabled;

    /// <summary>
    /// Both are created in initialSetupOfEnvironment, so every new shape starts with the tool
    /// defaults (brush 10/16, eraser 1/1).
    /// </summary>
    private DS_BrushTool brush;
    private DS_EraserTool eraser;

    private Vector2 dragStart;
    private Vector2 dragEnd;
    private Vector2 preDrag;
    /// <summary>
    /// -1 means no stroke is in progress; only the finger stored here can extend or end a stroke,
    /// so a second finger cannot paint at the same time.
    /// </summary>
    private int dragFingerIndex = -1;


    /// <summary>
    /// Last texture-space point of the current stroke; Vector2.zero is the marker for no previous
    /// point, which makes the next move start a new segment instead of joining across a gap.
    /// </summary>
    private Vector2 dragTextPosition;

    private Rect endingRect;


    /// <summary>
    /// Collider picked at tap or drag start; drag moves compare its name with whatever is under the
    /// finger.
    /// </summary>
    private GameObject selectedObject;
    private GameObject selectedColorButton;
    private GameObject selectedColorIndicator;
    private GameObject selectedModeIndicator;
    /// <summary>
    /// Holds "Brush" or "Bucket" from menuController and stays null until a mode change reaches the
    /// switch; destroyScreenShot reads it to choose which tool to restore after camera mode.
    /// </summary>
    private string presentedColorsMode;
    /// <summary>
    /// Filled in createColorButtonsOnDeck: indices 0 to 5 are the first column, 6 to 11 the second,
    /// so index 11 is Black.
    /// </summary>
    private List<GameObject> colorButtonList = new List<GameObject>();
    /// <summary>
    /// Screen capture made in ScreenshotEncode; it must live until the PNG is encoded and is
    /// destroyed in destroyScreenShot.
    /// </summary>
    private Texture2D texture;
  
    
    /// <summary>
    /// Copied into Drawing.NumSamples before every paint call, because that setting is static and
    /// shared.
    /// </summary>
    private Samples AntiAlias = Samples.Samples4;
    private Vector3 lastPosition = Vector3.zero;
    /// <summary>
    /// Starts as a near-black #141414 rather than the Black button's 0,0,0. The default selected
    /// button is Black, and tapping it again only replays its name, so this value holds until
    /// another color is picked.
    /// </summary>
    private Color currentColor = new Color(0.078431375f, 0.078431375f, 0.078431375f, 1f); //#141414FF;
    /// <summary>
    /// Flood fills spread until they reach pixels of this color, so it must match the outline color
    /// in the shape textures.
    /// </summary>
    private Color borderColor = new Color(0.34509805f, 0.34901962f, 0.35686275f, 1f); //#585959FF;
    private Rect emptyImageRect = new Rect(0f, 0f, 512f, 512f);
    
   
    /// <summary>
    /// Target y values used by highlightSelectedButton for the selected button and its indicator.
    /// </summary>
    private float selectedYPos = -330f;
    private float buttonYPos = -350f;

    //Animation 
    private float animDelay;
    private float duration;
    private Vector3 startPoint;
    private Vector3 MidPoint;
    private Vector3 EndPoint;
    //----------

    private List<AudioClip> listOfClips = new List<AudioClip>();
    public ArrayList shapes = new ArrayList();
	private int shapeIndexNumber;
    private SHW_DS_CreateMeshes createMeshesScript;
    
    
    private SHW_DS_DataManager dataManager;

    /// <summary>
    /// Set to a fixed value in getDataForCurrentLevel. Taps and drags count a collider as a shape
    /// part only when its parent's name equals this string, and it also names the save, the gallery
    /// entry and the shape-name voice clip.
    /// </summary>
    public string shapeName;
    /// <summary>
    /// Appended to _Shapes_1_10_Text in takeScreenShot to load the caption texture on the
    /// screenshot frame.
    /// </summary>
    public string textImage;
    public string iconImage;
    //Shape stuffs
    public string s_name;
    public string s_type;
    public string s_image;
    public float radius;
    public float xSize;
    public float ySize;
    public float xCenter;
    public float yCenter;
    public Vector3[] s_Vertices;
    //--------



    private bool isMenuVisible;
    /// <summary>
    /// Incremented on each camera press and compared with the teacher frequency in loadNextShape to
    /// decide between the next shape and the next game.
    /// </summary>
    private int questionCount;
    /// <summary>
    /// Button names come from here in this order. Each entry must match a case in
    /// createColorFromName and a "word_" voice clip, and index i pairs with
    /// firstColumnColorNames[i] for i below 6 and with secondColumnColorNames[i-6] after that.
    /// </summary>
    private string[] colorsLabel = new[]{"Purple",
    "Blue",
    "Green",
    "Red",
    "Gray",
    "White",
    "Pink",
    "Cyan",
    "Yellow",
    "Orange",
    "Brown",
    "Black"
    };
    
    /// <summary>
    /// Texture names for the first column of color buttons, in the same order as the first six
    /// colorsLabel entries.
    /// </summary>
    private string[] firstColumnColorNames = new[]
                                                 {
                                                     "SW-Coloring_09_Color-purple-144-0-142-ipad-hd",
                                                     "SW-Coloring_11_Color-blue-dark-29-55-166-ipad-hd",
                                                     "SW-Coloring_14_Color-green-86-191-0-ipad-hd",
                                                     "SW-Coloring_15_Color-Red-219-5-0-ipad-hd",
                                                     "SW-Coloring_22_Color-Gray-152-152-152-ipad-hd",
                                                     "SW-Coloring_19_Color-white-255-255-255-ipad-hd"
                                                 };
    /// <summary>
    /// Texture names for the second column, in the same order as colorsLabel entries 6 to 11.
    /// </summary>
    private string[] secondColumnColorNames = new[]
    {
        "SW-Coloring_10_Color-baby-pink-255-166-172-ipad-hd",
        "SW-Coloring_21_Color-Cyan-0-255-255-ipad-hd",
        "SW-Coloring_13_Color-yellow-255-222-0-ipad-hd",
        "SW-Coloring_16_Color-Orange-255-116-0-ipad-hd",
        "SW-Coloring_18_Color-brown-dark-117-76-41-ipad-hd",
        "SW-Coloring_20_Color-black-0-0-0-ipad-hd"
    };
    /// <summary>
    /// Row y values for both columns, spaced 75 units apart from top to bottom.
    /// </summary>
    private float[] yPosOfColorButtons = new []{250f, 175f, 100f, 25f, -50f, -125f};

    private static Dictionary<string, int> he;
    
    public SHW_DS_GameController()
    {
    }

    //Set positions of menu according to device
    private float getPosOF_Y_ToSetGameObjectAccordingToDevice(GameObject obj)
    {
        float localPositionY = obj.transform.position.y;
         localPositionY = localPositionY-AGUtility.DeviceHeightOffset();
        return localPositionY;
    }

    /// <summary>
    /// Half-offset variant used for toolbar and color buttons: world y 250 with an offset of 64
    /// gives 218.
    /// </summary>
    private float forMenu_getPosOF_Y_ToSetGameObjectAccordingToDevice(GameObject obj)
    {
        float localPositionY = obj.transform.position.y;
        localPositionY = localPositionY - (AGUtility.DeviceHeightOffset() / 2f);
        return localPositionY;
    }
    
    /// <summary>
    /// Shifts x right by the device width offset; used for the deck, the tool buttons and both
    /// color columns.
    /// </summary>
    private float forMenu_getPosOF_X_ToSetGameObjectAccordingToDevice(GameObject obj)
    {
        float localPositionX = obj.transform.position.x;
        localPositionX += AGUtility.DeviceWidthOffset();
        return localPositionX;
    }
    
    /// <summary>
    /// Positions the toolbar for the current device before Start builds anything that depends on
    /// it.
    /// </summary>
    void Awake()
    {
        if (childInfo == null)
            childInfo = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._prefabsPath + "ChildInfo"), Vector3.zero, Quaternion.identity) as GameObject;
        
        //Move the coloring deck position.
        float menuButtonPositionY = -370f;
        // The shapes menu button and the back button share this spot because only one of them is
        // active at a time (selectShapeFromMenu, showMenu and the tap handler switch them).
        float menuButtonPositionX = -430f;
        
        // The camera button moves left by the width offset, while the deck and tool buttons below
        // move right by it.
        float camPosX = ui_Camera.transform.localPosition.x - AGUtility.DeviceWidthOffset();
        //place Menu Buttons
        ui_shapesMenu.transform.position = new Vector3(menuButtonPositionX, menuButtonPositionY, ui_shapesMenu.transform.position.z);
        ui_backButton.transform.position = new Vector3(menuButtonPositionX, menuButtonPositionY, ui_backButton.transform.position.z);
        ui_Camera.transform.position = new Vector3(camPosX, menuButtonPositionY, ui_Camera.transform.position.z);
        
        
        
        deck.transform.localPosition = new Vector3(forMenu_getPosOF_X_ToSetGameObjectAccordingToDevice(deck), deck.transform.localPosition.y, deck.transform.localPosition.z);
        ui_BucketFill.transform.localPosition = new Vector3(forMenu_getPosOF_X_ToSetGameObjectAccordingToDevice(ui_BucketFill), forMenu_getPosOF_Y_ToSetGameObjectAccordingToDevice(ui_BucketFill), ui_BucketFill.transform.localPosition.z);
        ui_PaintBrush.transform.localPosition = new Vector3(forMenu_getPosOF_X_ToSetGameObjectAccordingToDevice(ui_PaintBrush), forMenu_getPosOF_Y_ToSetGameObjectAccordingToDevice(ui_PaintBrush), ui_PaintBrush.transform.localPosition.z);
        ui_PaintBrush_2.transform.localPosition = new Vector3(forMenu_getPosOF_X_ToSetGameObjectAccordingToDevice(ui_PaintBrush_2), forMenu_getPosOF_Y_ToSetGameObjectAccordingToDevice(ui_PaintBrush_2), ui_PaintBrush_2.transform.localPosition.z);
        ui_PaintBrush_3.transform.localPosition = new Vector3(forMenu_getPosOF_X_ToSetGameObjectAccordingToDevice(ui_PaintBrush_3), forMenu_getPosOF_Y_ToSetGameObjectAccordingToDevice(ui_PaintBrush_3), ui_PaintBrush_3.transform.localPosition.z);
    }

    /// <summary>
    /// Order matters: the data manager must exist and fetch level data before
    /// getDataForCurrentLevel reads currentLevel. The color buttons are then built and Black is set
    /// as the default.
    /// </summary>
    void Start()
    {
        dataManager = new SHW_DS_DataManager (AGGameIndex.k_ShapeWorld_DrawingShapes, 0, null);
        dataManager.fetchLevelData();
        getDataForCurrentLevel();
        createColorButtonsOnDeck();
        
		//Register menu button touch event
        AGButtonStateColor touch = ui_backButton.AddComponent<AGButtonStateColor>();
        touch.highlightColor = new Color(1.0f, 1.0f, 1.0f, 0.5f);
        touch.hasCollider = true;
        
        AGButtonStateColor touch2 = ui_shapesMenu.AddComponent<AGButtonStateColor>();
        touch2.highlightColor = new Color(1.0f, 1.0f, 1.0f, 0.5f);
        touch2.hasCollider = true;
        
    }
    
	//Fingure Gestures
    private void addFingureGesture()
    {
        // FingerGestures events are static, so each subscription stays until removed explicitly.
        FingerGestures.OnTap += FingureGestures_OnTap;
        FingerGestures.OnFingerDown += FingerGestures_OnFingerDown;
        FingerGestures.OnFingerUp += FingerGestures_OnFingerUp;
        FingerGestures.OnFingerDragBegin += FingerGestures_OnFingerDragBegin;
        FingerGestures.OnFingerDragMove += FingerGestures_OnFingerDragMove;
        FingerGestures.OnFingerDragEnd += FingerGestures_OnFingerDragEnd;    
    }
	
	/// <summary>
	/// Unsubscribing a handler that is not attached is a no-op for C# events, so this is safe to
	/// call before every add.
	/// </summary>
	private void removeFingureGesture()
    {
        FingerGestures.OnTap -= FingureGestures_OnTap;
        FingerGestures.OnFingerDown -= FingerGestures_OnFingerDown;
        FingerGestures.OnFingerUp -= FingerGestures_OnFingerUp;
        FingerGestures.OnFingerDragBegin -= FingerGestures_OnFingerDragBegin;
        FingerGestures.OnFingerDragMove -= FingerGestures_OnFingerDragMove;
        FingerGestures.OnFingerDragEnd -= FingerGestures_OnFingerDragEnd;  
    }

    void OnDisable()
    {
        // Detaches from the static events so a disabled or destroyed controller stops receiving
        // gestures.
        removeFingureGesture();
    }
    
	//Loading level data
    private void getDataForCurrentLevel()
    {
        createShape();
        // Level n uses entry n-1, so currentLevel must be 1 to 10: level 1 gives "01", and 0 or 11
        // throws IndexOutOfRangeException.
        string[] imageIndex = new string[]{"01","02","03","04","05","06","07","08","09","10"};
            
        int currentLevelPlayed = (dataManager.currentLevel - 1);
        shapeName = "Halloween";
        iconImage = string.Empty;

        s_name = "0";
        s_type = "BoxCollider";
        s_image = imageIndex[currentLevelPlayed];
        xSize = 1f;
        ySize = 1f;
        radius = 0f;
        xCenter = 0f;
        yCenter = 0f;

        introAnimationOfShape(0);
    }

    private void createShape()
    {
        // Spawned at y 700, above the view, so the intro tween can drop it to y 0.
        shape = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._prefabsPath + "ShapeObject"),new Vector3(0f, 700f, -300f),Quaternion.identity) as GameObject;
    }

	//Animation of moving the shape in scene after loading new shape.
    private void introAnimationOfShape(int shapeIndex)
    {
        createMeshesScript = shape.GetComponent<SHW_DS_CreateMeshes>();
        createMeshesScript.createMeshesProperties(shapeIndex, shapeName,s_image, s_type, xSize, ySize, radius, xCenter, yCenter, s_Vertices);

		Vector3 endPosition = new Vector3(0f, 0f, -300f);
        iTween.MoveTo(shape, iTween.Hash("position", endPosition, "time", 1f, "onComplete", "initialSetupOfEnvironment", "oncompletetarget",
                                         gameObject, "easetype", iTween.EaseType.easeOutBounce));

        Invoke("playIntroShapeDroppingSFX", 0.5f);
    }


    /// <summary>
    /// Runs once per shape after it lands. It shows the frame, enables touch, subscribes gestures
    /// without duplicates, resets the painting texture and tools, and arms the first idle prompt
    /// for 10 seconds later.
    /// </summary>
    private void initialSetupOfEnvironment()
    {
		GameObject gameFrame = GameObject.Find ("Frame_Only");
		gameFrame.renderer.enabled = true;
		
        playGameIntroVO();
        touchEnabled = true;
        
        // Removing before adding keeps exactly one subscription per handler, even though this
        // method runs again for every new shape.
        removeFingureGesture();
        addFingureGesture();
        createBaseTextureForPainting();
        brush = new DS_BrushTool();
        eraser = new DS_EraserTool();
        
        Invoke("playIdleSound", 10f);
    }

   
    /// <summary>
    /// Keeps a single indicator by destroying the old one, then places the new one 25 right, 30
    /// down and 5 nearer the camera than the mode button.
    /// </summary>
    private void createSelectedModeIndicator(GameObject modeButton)
    {
        if(selectedModeIndicator != null)
        {
            Destroy(selectedModeIndicator);
        }

        selectedModeIndicator = Instantiate (LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._prefabsPath + "Indicator"), Vector3.zero, Quaternion.identity) as GameObject;
        
        selectedModeIndicator.transform.position = new Vector3(modeButton.transform.position.x+25f,modeButton.transform.position.y-30f, modeButton.transform.position.z-5);
    }

	//Mode selection
    private void menuController(DS_Menu menuState)
    {
        if(selectedMenu == menuState) 
		{
			return;
		}
        
        selectedMenu = menuState;
        switch (menuState)
        {
			case DS_Menu.paint: 
                presentedColorsMode = "Brush";
				break;
			
			case DS_Menu.bucketFill: 
                presentedColorsMode = "Bucket";
				break;
			
			// Camera mode plays the praise sequence and starts the capture; each press adds one to
			// questionCount.
			case DS_Menu.camera: 
                playCameraSFX();
                takeScreenShot();
                questionCount++;
				break;			
			
			default:
                Debug.Log ("State is Unknown");
				break;
		}
    }

    void createBaseTextureForPainting()
    {
        // Instantiate makes a new texture copy, so each call gives drawingObj a fresh empty
        // texture rather than reusing the asset.
        baseTex = Instantiate (LoadLocalGame.getAssetAccordingToAvailableResource("SHW_DrawingShapes/Sprites/DS_emtpyTracing")) as Texture2D;
        drawingObj.renderer.material.mainTexture = baseTex;
    }

	//Reset scene to get ready for new shape
    private void resetAllObjects()
    {
        this.removeFingureGesture();
        createMeshesScript.destroyShape();

        clearPaintingTexture();
    }

	//Getting drawing position
    private Vector2 GetFillTexturePosition(Vector2 fingerPos, float width, float height)
    {
        Vector3 worldPos = GetWorldPos(fingerPos);
        float halfWidth = width / 2f;
        float halfHeight = height / 2f;
        return new Vector2(Mathf.Round(((worldPos.x * 0.5f) + halfWidth)), Mathf.Round(((worldPos.y * 0.5f) + halfHeight)));
    }

    /// <summary>
    /// Flood fills one material's main texture from the given pixel until it meets borderColor,
    /// then calls Apply so the GPU copy shows the change; textureIndex must be a valid material
    /// index.
    /// </summary>
    private void fillTheShape(int textureIndex,Color _fillColor,Color _borderColor,int centerX,int centerY)
    {
        Debug.Log("TexturePos: "+centerX + "__" + centerY);
        Debug.Log (shape.renderer.materials[textureIndex]);
        Texture2D ObjTexcture = (Texture2D)shape.renderer.materials[textureIndex].GetTexture("_MainTex");
        ObjTexcture.FloodFillBorder(centerX, centerY, _fillColor, _borderColor);
        ObjTexcture.Apply();
    }

    private void clearPaintingTexture()
    {
        createBaseTextureForPainting();
    }

	//Drawing while moving the finger
    private void DS_Brush(Vector2 p1, Vector2 p2,int textureIndex)
    {
        Drawing.NumSamples = this.AntiAlias;
        if (p2 == Vector2.zero)
        {
            p2 = p1;
        }
        Texture2D ObjTexcture = (Texture2D)shape.renderer.materials[textureIndex].GetTexture("_MainTex");
        ObjTexcture = Drawing.PaintLine(p1, p2, brush.width, currentColor, brush.hardness, ObjTexcture);
        ObjTexcture.Apply();
    }
	//Drawing at tap position
    private void DS_DrawDot(Vector2 p1,int textureIndex)
	{
        brushPaintingSFX_OnTap();
        Drawing.NumSamples = this.AntiAlias;
        Texture2D ObjTexcture = (Texture2D)shape.renderer.materials[textureIndex].GetTexture("_MainTex");
        ObjTexcture = Drawing.Paint(p1, brush.width, currentColor, brush.hardness, ObjTexcture);
        ObjTexcture.Apply();
    }

	//Eraser method
    private void DS_Eraser(Vector2 p1, Vector2 p2,int textureIndex)
    {
        Drawing.NumSamples = this.AntiAlias;
        if (p2 == Vector2.zero)
        {
            p2 = p1;
        }
        Texture2D ObjTexcture = (Texture2D)shape.renderer.materials[textureIndex].GetTexture("_MainTex");
        ObjTexcture = Drawing.PaintLine(p1, p2, eraser.width, Color.white, eraser.hardness, ObjTexcture );
        ObjTexcture.Apply();
    }

	//Getting position of touch object
    private GameObject PickObject(Vector2 screenPos)
    {
        Ray r = Camera.main.ScreenPointToRay(screenPos);
        RaycastHit info;
        if (Physics.Raycast(r, out info))
        {
            return info.collider.gameObject;
        }
        return null;
    }
	
	//World Position calculation
    private Vector3 GetWorldPos(Vector2 screenPos)
    {
        Ray ray = Camera.main.ScreenPointToRay(screenPos);
        float distance = -ray.origin.z / ray.direction.z;
        return ray.GetPoint(distance);
    }
    
	//Method call for loading new shape
    public void selectShapeFromMenu(int level)
    {
        
         
		GameObject gameFrame = GameObject.Find ("Frame_Only");
		gameFrame.renderer.enabled = false;
		
        
        isMenuVisible = false;
        ui_shapesMenu.SetActive(true);
        ui_backButton.SetActive(false);
        resetAllObjects();
        
		dataManager.currentLevel = level;
        PlayerPrefs.SetInt("currentLevel",dataManager.currentLevel);
        dataManager.fetchLevelData();
        getDataForCurrentLevel();
        
    }
	
	//Showing menu to select shapes
    public void showMenu()
    {
        ui_backButton.SetActive(true);

        SHW_DS_MainMenu menuObj = _MenuObject.GetComponent<SHW_DS_MainMenu>();
        menuObj.currentLevelPlayed = dataManager.currentLevel;
        menuObj.ISCategoryComplete = false;
        menuObj.CreateMenuWithShapes(dataManager.getShapesArray());
        menuObj.gameController = this;
    }
    
    /// <summary>
    /// Invoked 0.6 seconds after the back button so the menu button returns once the menu has
    /// animated away.
    /// </summary>
    private void enableMenuButton()
    {
        ui_shapesMenu.SetActive(true);
    }

    private Texture2D getDefaultChildTexture()
    {
        string childImageName = AGGameState.getChildDefaultImageName();
        // A null or empty default image name falls back to "0".
        if(childImageName == null || childImageName.Equals(string.Empty))
            childImageName =  "0";

       string childPath= "HomeScreen/Sprites/child_default_image_" + childImageName;
        Texture2D texture = Resources.Load(childPath) as Texture2D;
       return texture;
    }
    
    //Child info and screenshot
    private void addChildInfo()
    {
        childInfo = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._prefabsPath + "ChildInfo"), Vector3.zero, Quaternion.identity) as GameObject;
        Texture2D texture = new Texture2D(1024, 768);
        byte[] bytes = AGGameState.getChildImage();
        if (bytes != null && bytes.Length > 0)
        {
            texture.LoadImage(bytes);         
        }
        else
        {
            texture = getDefaultChildTexture();  // Default image
        }

        if (childInfo != null)
        {
            GameObject childImg = childInfo.transform.FindChild("ChildImage").gameObject;
            childImg.SetActive(true);
            childImg.renderer.material.mainTexture = texture;
            
            GameObject childNameObj = childInfo.transform.FindChild("ChildName").gameObject;
            childNameObj.SetActive(true);
            string childName = AGGameState.getChildName();
            childNameObj.gameObject.GetComponent<TextMesh>().text = childName;
            
            childInfo.transform.parent = screenShotFrame.transform;
            childInfo.transform.localPosition = new Vector3(-0.45f, 0.4f, -10);
        }
    }

	#region Event GRABBERS
    //Fingure Gesture events
    void FingerGestures_OnFingerDown(int fingerIndex, Vector2 fingerPos)
    {
        GameObject pickedObject = this.PickObject(fingerPos);
        if(pickedObject!= null && pickedObject.tag == "DS_Interface")
        {
            CancelInvoke("playIdleSound");
            if(pickedObject.name == "UI_Camera")
                ui_Camera.renderer.material.mainTexture = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._optionsImagesPath + "SW-Coloring_06_camera-active-ipad-hd") as Texture2D;	
        }
    }

    /// <summary>
    /// The camera action fires on release over the camera button, after the icon returns to its
    /// inactive texture.
    /// </summary>
    void FingerGestures_OnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown)
    {
        GameObject pickedObject = this.PickObject(fingerPos);
        if(pickedObject!= null && pickedObject.tag == "DS_Interface")
        {
            CancelInvoke("playIdleSound");
            if(pickedObject.name == "UI_Camera")
            {
                    ui_Camera.renderer.material.mainTexture = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._optionsImagesPath + "SW-Coloring_07_camera-inactive-ipad-hd") as Texture2D;
                    menuController(DS_Menu.camera);
            }
        }
    }

    /// <summary>
    /// While the menu is open, only the back button reacts. Otherwise a tap on a shape part paints
    /// or fills depending on selectedMenu, a tap on an interface object switches tools or opens the
    /// menu, and a tap on a color button changes the color.
    /// </summary>
    void FingureGestures_OnTap(Vector2 fingerPos, int tapCount)
    {
        //Check for menu
        if (isMenuVisible)
        {
            
            // Any collider other than the back button returns here, so the game underneath the
            // open menu does not react.
            selectedObject = PickObject(fingerPos);
			if(selectedObject != null)
			{
				if(selectedObject.name == "UI_BackButton")
				{
					SHW_DS_MainMenu menuObj = _MenuObject.GetComponent<SHW_DS_MainMenu>();
					menuObj.animateToTop();
					ui_backButton.SetActive(false);
					isMenuVisible = false;
	                
					Invoke("enableMenuButton", 0.6f);
				}
				else
				{
					return;
				}
			}
        }
        
        selectedObject = PickObject(fingerPos);
        if (selectedObject != null)
        {
            CancelInvoke("playIdleSound");
            // A collider counts as a shape part only when its parent carries shapeName; its own
            // name must parse as an int, or int.Parse throws FormatException.
            if(selectedObject.transform.parent != null && selectedObject.transform.parent.name == shapeName)
            {
                // The texture is cloned before filling so the fill writes to the copy that
                // fillTheShape then reads back from the material. The position helper receives
                // localScale/2, which it halves again.
                if (selectedMenu == DS_Menu.bucketFill)
                {
                    
                    Vector2 texturePosition = GetFillTexturePosition(fingerPos, (shape.transform.localScale.x)/2f, (shape.transform.localScale.y)/2f);
                    bucketFillSFX();
                    int textnameIndex = int.Parse(selectedObject.name);
                    string textName = shape.renderer.materials[textnameIndex].mainTexture.name;
                    // Unity appends "(Clone)" to instantiated names, so it is stripped to rebuild
                    // the asset path under _Shapes_1_10.
                    textName = textName.Replace("(Clone)", string.Empty);
                    string imgName = SHW_DS_Constants._Shapes_1_10 + textName;
                    createMeshesScript.cloneTexturesForShape(textnameIndex,imgName);
                    fillTheShape(textnameIndex, currentColor,borderColor,(int)texturePosition.x,(int)texturePosition.y);
                    
                }
                else if (selectedMenu == DS_Menu.paint)
                {
                    Vector3 pos = GetWorldPos(fingerPos);
                    Vector2 drawPosition = GetFillTexturePosition(fingerPos, (shape.transform.localScale.x)/2f, (shape.transform.localScale.y)/2f);
                    
                    int textnameIndex = int.Parse(selectedObject.name);
                    DS_DrawDot(drawPosition,textnameIndex);
                }
            }
            else if (selectedObject.tag == "DS_Interface")
            {
                // Opening the menu sets isMenuVisible first, so later taps follow the menu branch.
                // The menu then slides to z -475 over 1 second and calls showMenu.
                if (selectedObject.name == "UI_MenuButton")
                {
                    isMenuVisible = true;
                    CancelInvoke("playIdleSound");
                    SSS_SoundManager.stopAudioList();
                    
                    ui_shapesMenu.SetActive(false);
                    SHW_DS_MainMenu menuObj = _MenuObject.GetComponent<SHW_DS_MainMenu>();
                    menuObj.disableChildImageObject();
                    iTween.MoveTo(_MenuObject, iTween.Hash("position", new Vector3(0f,0f, -475), "time", 1, "oncomplete", "showMenu", "oncompletetarget",
                                                           gameObject, "easetype", iTween.EaseType.easeInOutSine));
                }
                else if (selectedObject.name == "UI_Brush")
                {
                    ui_PaintBrush.renderer.material.mainTexture = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._optionsImagesPath + "SW-Coloring_05_icon-pencil-color-active-ipad-hd") as Texture2D;
                    ui_PaintBrush_3.renderer.material.mainTexture = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._optionsImagesPath + "SW-Coloring_04_icon-pencil-color-inactive-ipad-hd") as Texture2D;
                    ui_PaintBrush_2.renderer.material.mainTexture = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._optionsImagesPath + "SW-Coloring_04_icon-pencil-color-inactive-ipad-hd") as Texture2D;
                    
                    brush.width = 10f;
                    brush.hardness = 16f;
                    playInterfaceButtonSFX();
                    menuController(DS_Menu.paint);
                }
                else if (selectedObject.name == "UI_Brush_2")
                {
                    ui_PaintBrush_2.renderer.material.mainTexture = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._optionsImagesPath + "SW-Coloring_05_icon-pencil-color-active-ipad-hd") as Texture2D;
                    ui_PaintBrush_3.renderer.material.mainTexture = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._optionsImagesPath + "SW-Coloring_04_icon-pencil-color-inactive-ipad-hd") as Texture2D;
                    ui_PaintBrush.renderer.material.mainTexture = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._optionsImagesPath + "SW-Coloring_04_icon-pencil-color-inactive-ipad-hd") as Texture2D;
                    
                    brush.width = 6f;
                    brush.hardness = 12f;
                    playInterfaceButtonSFX();
                    menuController(DS_Menu.paint);
                }
                else if (selectedObject.name == "UI_Brush_3")
                {
                    ui_PaintBrush_3.renderer.material.mainTexture = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._optionsImagesPath + "SW-Coloring_05_icon-pencil-color-active-ipad-hd") as Texture2D;
                    ui_PaintBrush_2.renderer.material.mainTexture = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._optionsImagesPath + "SW-Coloring_04_icon-pencil-color-inactive-ipad-hd") as Texture2D;
                    ui_PaintBrush.renderer.material.mainTexture = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._optionsImagesPath + "SW-Coloring_04_icon-pencil-color-inactive-ipad-hd") as Texture2D;
                    
                    brush.width = 3f;
                    brush.hardness = 6f;
                    playInterfaceButtonSFX();
                    menuController(DS_Menu.paint);
                }
                else if (selectedObject.name == "UI_Bucket")
                {
                    ui_PaintBrush.renderer.material.mainTexture = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._optionsImagesPath + "SW-Coloring_04_icon-pencil-color-inactive-ipad-hd") as Texture2D;
                    ui_PaintBrush_2.renderer.material.mainTexture = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._optionsImagesPath + "SW-Coloring_04_icon-pencil-color-inactive-ipad-hd") as Texture2D;
                    ui_PaintBrush_3.renderer.material.mainTexture = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._optionsImagesPath + "SW-Coloring_04_icon-pencil-color-inactive-ipad-hd") as Texture2D;
                    ui_BucketFill.renderer.material.mainTexture = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._optionsImagesPath + "SW-Coloring_01_icon-paint-bucket-active-ipad-hd") as Texture2D;
                    playInterfaceButtonSFX();
                    menuController(DS_Menu.bucketFill);
                }

            }
            else if(selectedObject.tag == "DS_Color_Button")
            {
                setColorForButton(selectedObject);
            }

        }

        // Cancelling before invoking keeps a single pending idle prompt, so each tap outside the
        // menu restarts the 10-second countdown.
        if (!isMenuVisible)
        {
            CancelInvoke("playIdleSound");
            Invoke("playIdleSound", 10);
        }

    }

    void FingerGestures_OnFingerDragBegin(int fingerIndex, Vector2 fingerPos, Vector2 startPos)
    {

        Debug.Log("drag begin ");
        // Dragging while the menu is open only silences the idle prompt and queued audio.
        if (isMenuVisible)
        {
            CancelInvoke("playIdleSound");
            SSS_SoundManager.stopAudioList();
            return;
        }

        selectedObject = PickObject(startPos);

        // Drags that start off the shape's parts, while touch is disabled or while another finger
        // is painting never start a stroke.
        if (!touchEnabled || selectedObject == null || dragFingerIndex != -1
            || selectedObject.transform.parent == null || selectedObject.transform.parent.name != shapeName)
        {
            return;
        }
        CancelInvoke("playIdleSound");
        
        // Only paint mode claims the finger; in bucket mode dragFingerIndex stays -1, so the move
        // handler ignores the drag.
        if (selectedMenu == DS_Menu.paint)
        {
            Debug.Log("Painting begin");
            Vector3 pos = GetWorldPos(fingerPos);
            dragFingerIndex = fingerIndex;
            // Seeds the stroke with the finger's current texture point so the first move draws a
            // segment from here.
            dragTextPosition = GetFillTexturePosition(fingerPos, (shape.transform.localScale.x)/2f, (shape.transform.localScale.y)/2f);
            
            
            lastPosition = pos;
        }
    }

    void FingerGestures_OnFingerDragMove(int fingerIndex, Vector2 fingerPos, Vector2 delta)
    {

        // Moves from any finger other than the one that began the stroke are ignored.
        if (!touchEnabled || selectedObject == null || dragFingerIndex != fingerIndex)
        {
            return;
        }

        if (selectedMenu == DS_Menu.paint)
        {
            GameObject pickedObject = PickObject (fingerPos);
            if (pickedObject != null)
            {
                // Crossing onto a different part breaks the stroke, so returning to the original
                // part starts a new segment instead of drawing a line across the gap.
                if(selectedObject.name != pickedObject.name)
                {
                    dragTextPosition = Vector2.zero;
                    return;
                }
                Vector3 pos = GetWorldPos (fingerPos);
                Vector2 texutreOffset = GetFillTexturePosition (fingerPos, (shape.transform.localScale.x) / 2f, (shape.transform.localScale.y) / 2f);

                int textnameIndex = int.Parse(pickedObject.name.ToString());

                brushPaintingSFX_OnMove();
                // After a break the segment starts and ends at the same point. For example, with
                // the previous point cleared and the finger at (100,100), a dab is drawn at
                // (100,100), and the next move to (104,101) draws from (100,100) to (104,101). A
                // real point at (0,0) is also treated as no previous point.
                if(dragTextPosition == Vector2.zero) 
                {
                    dragTextPosition = texutreOffset;
                }
                DS_Brush (dragTextPosition, texutreOffset,textnameIndex);
                dragTextPosition = texutreOffset;
                lastPosition = pos;
                Debug.Log ("Painting move");
            } else 
            {
                // Leaving every collider also breaks the stroke.
                dragTextPosition = Vector2.zero;
            }
        }
    }

    /// <summary>
    /// Releases the stroke owner and clears the picked object, then arms an idle prompt for 10
    /// seconds later when the menu is closed.
    /// </summary>
    void FingerGestures_OnFingerDragEnd(int fingerIndex, Vector2 fingerPos)
    {
        if (!touchEnabled || dragFingerIndex != fingerIndex)
        {
            return;
        }
        if (fingerIndex == dragFingerIndex)
        {
            dragFingerIndex = -1;
            selectedObject = null;
            Debug.Log("Painting end ");
        }
        if (!isMenuVisible)
        {
            Invoke("playIdleSound", 10);
        }
    }
	#endregion
	
	//Screenshot creation
    IEnumerator ScreenshotEncode()
    {
        yield return new WaitForEndOfFrame();

        texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        texture.Apply();

        assignScreenShot();
        yield return 0;

        //Encode to PNG
        byte[] bytes = texture.EncodeToPNG();
        // The same PNG bytes are saved twice: through the data manager under the shape name and to
        // the device gallery.
        dataManager.saveDataWithScreenShot(shapeName, bytes);
        AGGameState.saveImageToGallery(bytes, "DrawingShapes_Screenshot",shapeName);
    }

    /// <summary>
    /// With a teacher frequency of 3, the first and second camera presses leave questionCount at 1
    /// and 2, which loads the next shape. The third leaves it at 3, which records the result and
    /// hands control to the next game in the loop without resetting this scene.
    /// </summary>
    private void loadNextShape()
    {
        if(questionCount < AGGameState.TeacherTabFrequencyForSkillID(dataManager.currentCategoryID))
        {
            resetAllObjects();
            dataManager.calculateResult(1, shapeName);
            dataManager.levelCompleteWithThreshold();
            dataManager.fetchLevelData();
            getDataForCurrentLevel();
        }
        else
        {
            dataManager.calculateResult(1, shapeName);
            dataManager.levelCompleteWithThreshold();
            AGGameState.loadNextGameInLoop(AGGameIndex.k_ShapeWorld_DrawingShapes);
        }
    }
    /// <summary>
    /// Hides the frame's own renderer and the child info, then shows the capture on an unlit shader
    /// so scene lighting does not tint it, before starting the exit animation.
    /// </summary>
    private void assignScreenShot()
    {
        screenShotFrame.renderer.enabled = false;
        childInfo.SetActive(false);
        screenShot.SetActive(true);
        screenShot.renderer.material.mainTexture = texture;
        screenShot.SetShader("Unlit/Texture");
        animateScreenShotAndThenDelete();
    }

    /// <summary>
    /// Toggles everything that must stay out of the screenshot, and touch handling along with it.
    /// Objects named dorvoriaHomeButton and ShapeMenuIconPrefab must exist in the scene, or
    /// GameObject.Find returns null here.
    /// </summary>
    private void changeAllObjectsRendererSettings(bool status)
    {
        // Deactivated buttons lose their colliders for raycasts, so taps cannot reach them during
        // the screenshot even though the tap handler does not check touchEnabled.
        touchEnabled = status;
        for (int i = 0; i < colorButtonList.Count; i++)
        {
            GameObject colorObj = colorButtonList[i];
            colorObj.SetActive(status);
        }
        selectedColorIndicator.renderer.enabled = status;
        ui_PaintBrush.SetActive(status);
        ui_PaintBrush_2.SetActive(status);
        ui_PaintBrush_3.SetActive(status);
        ui_BucketFill.SetActive(status);	
        ui_Camera.SetActive(status);
        ui_shapesMenu.SetActive(status);
        deck.renderer.enabled = status;

        GameObject homeButton = GameObject.Find("dorvoriaHomeButton");
        homeButton.renderer.enabled = status;
        GameObject shapeMenuBtn = GameObject.Find("ShapeMenuIconPrefab");
        shapeMenuBtn.renderer.enabled = status;
    }
    
    /// <summary>
    /// Runs when the screenshot frame's exit tween completes; destroying the frame also removes its
    /// children.
    /// </summary>
    private void destroyScreenShot()
    {
        Destroy(screenShotFrame);
        screenShotFrame = null;
        screenShot = null;
        shapeTextObj = null;

        UnityEngine.Object.DestroyObject(texture);

        // The tool from before the camera is restored. When only brushes were used,
        // presentedColorsMode is still null and selectedMenu is camera, so the last branch returns
        // to paint.
        if (presentedColorsMode == "Brush") {
            selectedMenu = DS_Menu.paint;
        } else if (presentedColorsMode == "Bucket") {
            selectedMenu = DS_Menu.bucketFill;
        } else if(selectedMenu == DS_Menu.camera)
            selectedMenu = DS_Menu.paint;
        
        changeAllObjectsRendererSettings(true);
        menuController(selectedMenu);
         
        // The next shape loads 0.2 seconds after the UI comes back.
        Invoke("loadNextShape", 0.2f);
    }   
    
    /// <summary>
    /// The frame turns 25 degrees and shrinks to half size over 1.75 seconds after a 0.5-second
    /// delay, while the drop of 1000 units starts at 1.5 seconds and ends at 3 seconds. That
    /// completion calls destroyScreenShot.
    /// </summary>
    private void animateScreenShotAndThenDelete()
    {
        iTween.RotateTo(screenShotFrame, iTween.Hash("delay",0.5f , "rotation", new Vector3(0, 0, 25), "time", 1.75f));
        iTween.ScaleTo(screenShotFrame, iTween.Hash("delay", 0.5f, "scale", new Vector3(screenShotFrame.transform.localScale.x / 2, screenShotFrame.transform.localScale.y / 2, 1), "time", 1.75f));
        iTween.MoveTo(screenShotFrame, iTween.Hash("delay", 1.5f, "position", new Vector3(screenShotFrame.transform.localPosition.x, screenShotFrame.transform.localPosition.y - 1000, screenShotFrame.transform.localPosition.z), "time", 1.5f, "onComplete", "destroyScreenShot", "oncompletetarget", gameObject, "easetype", iTween.EaseType.linear));
    }
    
    /// <summary>
    /// Starts the capture coroutine at once, the same way takeScreenShot does.
    /// </summary>
    private void callScreenShotMethodWithDelay()
    {
        StartCoroutine(ScreenshotEncode());
    }

    /// <summary>
    /// The UI must be hidden before the coroutine's end-of-frame capture, and the frame's
    /// ScreenShot child stays inactive until then so the capture does not include itself.
    /// </summary>
    private void takeScreenShot()
    {
        changeAllObjectsRendererSettings(false);
        screenShotFrame = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._prefabsPath +"Frame"), Vector3.zero, Quaternion.identity) as GameObject;
        screenShot = screenShotFrame.transform.FindChild("ScreenShot").gameObject;
        shapeTextObj = screenShotFrame.transform.FindChild("Text").gameObject;
        shapeTextObj.renderer.material.mainTexture =LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._Shapes_1_10_Text + textImage) as Texture;

        // The frame was just spawned at the origin, so this equals minus the device height offset.
        // With an offset of 64 the frame scale becomes (1280, 736, 1) and its local y becomes -32.
        float ssPosY = getPosOF_Y_ToSetGameObjectAccordingToDevice(screenShotFrame);

        Debug.Log("Value of ssPos:" + ssPosY);

        screenShotFrame.transform.localScale = new Vector3(1280f, (800+ ssPosY), 1);
        screenShotFrame.transform.localPosition = new Vector3(0, 0+(ssPosY/2f), -875);

        screenShot.SetActive(false);
        screenShotProcessingSFX();

        StartCoroutine(ScreenshotEncode());
    }

    private void playSelectedColorName()
    {
        // Plays the "word_" clip named after the selected button, so every colorsLabel entry needs
        // a matching clip.
        listOfClips = new List<AudioClip>();
        AudioClip selTool = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._soundsPath + "word_" + selectedColorButton.name) as AudioClip;
        listOfClips.Add(selTool);
        SSS_SoundManager.playAudioList(listOfClips);
    }
    
    private void playGameIntroVO()
    {
    }
	
	/// <summary>
	/// Range(0,2) on ints excludes 2, so each prompt picks one of two sequences with equal odds. It
	/// reschedules itself every 20 seconds until a CancelInvoke("playIdleSound") stops it.
	/// </summary>
	private void playIdleSound()
	{
		listOfClips = new List<AudioClip>();
		AudioClip instr1 = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._soundsPath + "all_pick_2") as AudioClip;
		AudioClip instr2 = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._soundsPath + "word_color") as AudioClip;
		AudioClip instr3 = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._soundsPath + "all_pick_color") as AudioClip;
		int _randNum = UnityEngine.Random.Range(0,2);
		if(_randNum == 0)
		{
			listOfClips.Add(instr1);
			listOfClips.Add(instr2);
		}
		else
		{
			listOfClips.Add(instr3);
		}
		SSS_SoundManager.playAudioList(listOfClips);
		
		Invoke("playIdleSound",20f);
	}

    private void playIntroShapeDroppingSFX()
    {
        AudioClip terTransitionSFX = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._soundsPath + "BumperCar_SFX_Intro_A_01") as AudioClip;
        SSS_SoundManager.playSFX(terTransitionSFX);
    }

    private void screenShotProcessingSFX()
    {
        AudioClip cameraSFX = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._soundsPath + "Colors_SFX_camera_02") as AudioClip;
        SSS_SoundManager.playSFX(cameraSFX);
    }

    private void playCameraSFX()
    {
        listOfClips = new List<AudioClip>();
        AudioClip cameraSFX = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._soundsPath + "Colors_SFX_camera_03") as AudioClip;
        AudioClip cameraInstr = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._soundsPath + "all_praise_1") as AudioClip;
        AudioClip shapeNameVO = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._soundsPath + "SHW_word_"+shapeName) as AudioClip;
        
        listOfClips.Add(cameraSFX);
        listOfClips.Add(cameraInstr);
        listOfClips.Add(shapeNameVO);
        SSS_SoundManager.playAudioList(listOfClips);
    }

    private void playShapeNameVO()
    {
        listOfClips = new List<AudioClip>();
        AudioClip nameVO = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._soundsPath + "SHW_word_"+shapeName) as AudioClip;

        listOfClips.Add(nameVO);
        SSS_SoundManager.playAudioList(listOfClips);
    }
    
    /// <summary>
    /// Picks the click sound from selectedMenu as it is at call time; the tool buttons call this
    /// before menuController updates the mode.
    /// </summary>
    private void playInterfaceButtonSFX()
    {
        AudioClip  buttonAudioClip = null;
        if (selectedMenu == DS_Menu.paint)
        {
            buttonAudioClip = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._soundsPath + "Colors_SFX_brush_click_01") as AudioClip;
        }
        else if (selectedMenu == DS_Menu.bucketFill)
        {
            buttonAudioClip = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._soundsPath + "Colors_SFX_bucket_click_01") as AudioClip;
        }
        SSS_SoundManager.playSFX(buttonAudioClip);
    }

    private void bucketFillSFX()
    {
		AudioClip drawingSurfaceAudioClip = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._soundsPath + "bucket_splash_04") as AudioClip;
		SSS_SoundManager.playSFX(drawingSurfaceAudioClip);
	}
    
    private void brushPaintingSFX_OnMove()
    {
        AudioClip brushAudioClip = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._soundsPath + "paint_brush_02(New)") as AudioClip;
        SSS_SoundManager.playWithDelay(brushAudioClip);
    }
    
    private void brushPaintingSFX_OnTap()
    {
        AudioClip brushAudioClip = LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._soundsPath + "paint_brush_02(New)") as AudioClip;
        SSS_SoundManager.playSFX(brushAudioClip);
    }

    private void fadeOutColor()
    {
        iTween.FadeTo(colorLabel, 0f, 1.5f);
    }
	
	/// <summary>
	/// Replaces any existing label with one 70.5 units above the selected button showing its name,
	/// and starts the fade 1.5 seconds later.
	/// </summary>
	private void showLabelOnSelectedColor()
    {
        if(colorLabel != null)
		   Destroy(colorLabel);
		
        Vector3 newPosition = new Vector3(selectedColorButton.transform.position.x,selectedColorButton.transform.position.y+70.5f,selectedColorButton.transform.position.z);
        colorLabel = Instantiate (LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._prefabsPath + "colorsLabel"), newPosition, Quaternion.identity) as GameObject;
        colorLabel.transform.FindChild("colorText").GetComponent<TextMesh>().text = selectedColorButton.name;
        
        Invoke("fadeOutColor", 1.5f);
    }
    
    /// <summary>
    /// Only places the indicator on the default button; currentColor keeps its initial value.
    /// </summary>
    private void setFirstDefaultColor(GameObject defaultColor)
    {
        selectedColorButton = defaultColor;
        selectedColorIndicator = Instantiate (LoadLocalGame.getAssetAccordingToAvailableResource(SHW_DS_Constants._prefabsPath + "ColorSelState"), Vector3.zero, Quaternion.identity) as GameObject;
        selectedColorIndicator.transform.position = new Vector3(selectedColorButton.transform.position.x,selectedColorButton.transform.position.y, selectedColorButton.transform.position.z);
    }
    
    /// <summary>
    /// Tapping the current color only repeats its name. Another color moves the indicator, speaks
    /// the name and sets currentColor from 0 to 255 values: Red (219,5,0) becomes about (0.859,
    /// 0.020, 0). Nothing happens while no button has been selected yet.
    /// </summary>
    private void setColorForButton(GameObject button)
    {
        if(selectedColorButton != null)
        {
            if(selectedColorButton.name == button.name)
            {
                playSelectedColorName();
                return;
            }
            else
            {
                selectedColorButton = button;
                selectedColorIndicator.transform.position = new Vector3(selectedColorButton.transform.position.x, selectedColorButton.transform.position.y, selectedColorButton.transform.position.z);
                
                playSelectedColorName();
                
                ArrayList colorsList = new ArrayList();
                colorsList = createColorFromName(selectedColorButton.name);
                // The list holds boxed floats (every entry is added as a float literal), so the
                // (float) unboxing cast succeeds.
                float r = (float) colorsList[0];
                float g = (float) colorsList[1];
                float b = (float) colorsList[2];
                
                currentColor = new Color((r / 255f),(g / 255f),(b / 255f), 1f);
            }
        }
    }

    //Deciding colors by name
    private ArrayList createColorFromName (string k_name)
    {
        ArrayList newColor = new ArrayList();
        switch (k_name) {
        case "White":
            newColor.Add(255f);
            newColor.Add(255f);
            newColor.Add(255f);
            break;
        case "Black":
            newColor.Add(0f);
            newColor.Add(0f);
            newColor.Add(0f);
            break;
        case "Red":
            newColor.Add(219f);
            newColor.Add(5f);
            newColor.Add(0f);
            break;
        case "Orange":
            newColor.Add(255f);
            newColor.Add(116f);
            newColor.Add(0f);
            break;
        case "Yellow":
            newColor.Add(255f);
            newColor.Add(222f);
            newColor.Add(0f);
            break;
        case "Gray":
            newColor.Add(152f);
            newColor.Add(152f);
            newColor.Add(152f);
            break;
        case "Green":
            newColor.Add(86f);
            newColor.Add(191f);
            newColor.Add(0f);
            break;
        case "Pink":
            newColor.Add(255f);
            newColor.Add(166f);
            newColor.Add(172f);
            break;
        case "Blue":
            newColor.Add(29f);
            newColor.Add(55f);
            newColor.Add(166f);
            break;
        case "Purple":
            newColor.Add(144f);
            newColor.Add(0f);
            newColor.Add(142f);
            break;
        case "Cyan":
            newColor.Add(0f);
            newColor.Add(255f);
            newColor.Add(255f);
            break;
        case "Brown":
            newColor.Add(117f);
            newColor.Add(76f);
            newColor.Add(41f);
            break;
        default:
            newColor.Add(0f);
            newColor.Add(0f);
            newColor.Add(0f);
            break;
        }
        return newColor;
    }
    
    //Creating and placing all colors buttons on the coloring deck
    private void createColorButtonsOnDeck()
    {
        colorButtonList = new List<GameObject>();
        for (int i = 0; i < 6; i++ )
        {
            // Each button is first spawned at its design position, because the device adjustment
            // reads that position back.
            GameObject _colorObj = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource (SHW_DS_Constants._newColorObjPath), new Vector3(545f, yPosOfColorButtons[i], -50f), Quaternion.identity) as GameObject;
            float x = forMenu_getPosOF_X_ToSetGameObjectAccordingToDevice(_colorObj);
            float y = forMenu_getPosOF_Y_ToSetGameObjectAccordingToDevice(_colorObj);
            _colorObj.transform.position = new Vector3(x , y, _colorObj.transform.position.z);
            _colorObj.name = colorsLabel[i];
			_colorObj.renderer.material.mainTexture = LoadLocalGame.getAssetAccordingToAvailableResource (SHW_DS_Constants._newColorImagesPath+firstColumnColorNames[i]) as Texture;
            _colorObj.transform.parent = colors_Parent.transform;
            colorButtonList.Add (_colorObj);
        }
        
        for (int i = 0; i < 6; i++ )
        {
            GameObject _colorObj = Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource (SHW_DS_Constants._newColorObjPath), new Vector3(610f, yPosOfColorButtons[i], -50f), Quaternion.identity) as GameObject;
            float x = forMenu_getPosOF_X_ToSetGameObjectAccordingToDevice(_colorObj);
            float y = forMenu_getPosOF_Y_ToSetGameObjectAccordingToDevice(_colorObj);
            _colorObj.transform.position = new Vector3(x , y, _colorObj.transform.position.z);
            _colorObj.name = colorsLabel[i+6];
            _colorObj.renderer.material.mainTexture = LoadLocalGame.getAssetAccordingToAvailableResource (SHW_DS_Constants._newColorImagesPath+secondColumnColorNames[i]) as Texture;
            _colorObj.transform.parent = colors_Parent.transform;
            colorButtonList.Add (_colorObj);
        }
        setFirstDefaultColor(colorButtonList[11]);
    }
    
    /// <summary>
    /// Moves the selected button to y -330 and the indicator to y -350, then shows the color's
    /// label.
    /// </summary>
    private void highlightSelectedButton()
    {
        selectedColorButton.transform.position = new Vector3(selectedColorButton.transform.position.x, selectedYPos, selectedColorButton.transform.position.z);
        Debug.Log("Sel Buton:" + selectedColorButton.transform.position);
        selectedColorIndicator.transform.position = new Vector3(selectedColorButton.transform.position.x,buttonYPos,selectedColorButton.transform.position.z);
        Debug.Log("Sel Ind:" + selectedColorIndicator.transform.position);

        showLabelOnSelectedColor();
    }
    
    public class DS_EraserTool 
    {
        public float width = 1f;
        public float hardness = 1f;

    }

    /// <summary>
    /// Defaults equal the largest brush button's settings (10/16).
    /// </summary>
    public class DS_BrushTool 
    {
        public float width = 10f;
        public float hardness = 16f;
        public float spacing = 1f;
    }

    /// <summary>
    /// paint has value 0, so an unassigned DS_Menu field reads as paint.
    /// </summary>
    public enum DS_Menu 
    {
        unknown = -1,
        paint = 0,
        bucketFill = 1,
        camera = 2
    }

}
