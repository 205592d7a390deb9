using UnityEngine;
using System.Collections;

public class AGTopMenuFullCamera : AGTopMenu {
	
	
	
	static private GameObject CurrentLevel = null; 
	
	public GUISkin customSkin;
	
	
	public AGWorldIndex currentWorldIndex = AGWorldIndex.k_None;
	public bool shouldShowStarCount = false;
	public Color starCountColor = Color.white;
	
	public GameObject homeButton;
	public GameObject worldButton;
	
	void Awake() {
		
	}
	
	void OnDisable() {
		
		FingerGestures.OnFingerLongPress -= new FingerGestures.FingerLongPressEventHandler(FingerGestures_OnFingerLongPress);
		FingerGestures.OnFingerTap -= new FingerGestures.FingerTapEventHandler(FingerGestures_OnFingerTap);
		FingerGestures.OnFingerDown -= FingerGesturesOnFingerDown;
        FingerGestures.OnFingerUp -= FingerGesturesOnFingerUp;
		FingerGestures.OnFingerMove -= FingerGesturesOnFingerMove;
	}
	
	void Start() {		
		FingerGestures.Defaults.Fingers[0].LongPress.Duration = AGUtility.HomeButtonPressDuration;
		FingerGestures.OnFingerTap += new FingerGestures.FingerTapEventHandler(FingerGestures_OnFingerTap);	
		FingerGestures.OnFingerLongPress += new FingerGestures.FingerLongPressEventHandler(FingerGestures_OnFingerLongPress);
		FingerGestures.OnFingerDown += FingerGesturesOnFingerDown;
        FingerGestures.OnFingerUp += FingerGesturesOnFingerUp;
		FingerGestures.OnFingerMove += FingerGesturesOnFingerMove;
		setupUI();
		
		if (homeButton != null) {
			homeButton.renderer.material.mainTexture = (Texture2D)Resources.Load(AGTopMenu.TopMenuImage);
			
			AGButtonStateImage backButtonImage = homeButton.AddComponent<AGButtonStateImage>();
			backButtonImage.imagePath = AGTopMenu.TopMenuSelectedImage;
			backButtonImage.hasCollider = true;
			
		}
		
	}
	
	
	
	public static void setCurrentLevel(int level) {
		
	}
	
	public void hideHomeButtons(bool hide) {
		
	}
	
	
	
	
	private bool dashBoardInvoked;
	private bool downOnDashboard;
	
	void GotoDashboard() {
		AGGameState.gotoDashboard();
		
		dashBoardInvoked = false;
		downOnDashboard = false;
	}
	
	private void FingerGesturesOnFingerDown(int fingerIndex, Vector2 fingerPos) {
		GameObject pickedObject = PickObject(fingerPos);		
		
		if(pickedObject == null) 
			return;
		
		if(homeButton != null && pickedObject.name.Equals(homeButton.name)) {
			Invoke ("GotoDashboard", 3f);
			dashBoardInvoked = true;
			downOnDashboard = true;
		}
	}
	
	private void FingerGesturesOnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown) {
		  CancelInvoke("GotoDashboard");
			dashBoardInvoked = false;
		    downOnDashboard = false;
	
	}
	
	private void FingerGesturesOnFingerMove(int fingerIndex, Vector2 fingerPos) {
		GameObject pickedObject = PickObject(fingerPos);		
		
		if(pickedObject != null && homeButton != null && pickedObject.name.Equals(homeButton.name)) {
			
			
			
			if (downOnDashboard && !dashBoardInvoked) {
				Invoke ("GotoDashboard", 3f);
				dashBoardInvoked = true;
			}
		}
		else {
			CancelInvoke("GotoDashboard");			
			dashBoardInvoked = false;
		}
	}
	
	void FingerGestures_OnFingerLongPress(int fingerIndex, Vector2 fingerPos) {
		GameObject pickedObject = PickObject(fingerPos);		
		
		if(pickedObject == null) 
			return;
		
		if(homeButton != null && pickedObject.name.Equals(homeButton.name)) {
			CancelInvoke("GotoDashboard");
			GotoDashboard();
		}
	}
	
	private IEnumerator loadHomeScreenWithDelay() {
		yield return new WaitForSeconds(0.5f);
		AGGameState.gotoHomeScreen();
	}
	
	void FingerGestures_OnFingerTap(int fingerIndex, Vector2 fingerPos, int tapCount) {
		GameObject pickedObject = PickObject(fingerPos);		
		
		if(pickedObject == null) 
			return;
		
		if(homeButton != null && pickedObject.name.Equals(homeButton.name)) {
			if (AGGameState.currentGameIndex == 6) {
				StartCoroutine("loadHomeScreenWithDelay");
			}
			else {
				AGGameState.gotoHomeScreen();
			}
			
		}
		
		
		if(worldButton != null && pickedObject.name.Equals(worldButton.name)) {
			 
			AGGameState.switchWorlds(currentWorldIndex);
		}
		
	}

	GameObject PickObject(Vector2 screenPos) {		
		Ray ray = Camera.main.ScreenPointToRay(screenPos);
		RaycastHit hitInfo;
		
		if(Physics.Raycast(ray, out hitInfo))
			return hitInfo.collider.gameObject;
		
		return null;
	}
	
	Vector3 GetWorldPos(Vector2 screenPos) {
		Ray ray = Camera.main.ScreenPointToRay(screenPos);
		
		float distance = -ray.origin.z / ray.direction.z; // easier to just predict this distance and adjust later based on visuals
		
		Vector3 worldPos = ray.GetPoint(distance);
		
		
		return worldPos;
	}
	
	void Update() {
		#if UNITY_ANDROID
		if (Application.platform == RuntimePlatform.Android) {
      		if (Input.GetKeyDown(KeyCode.Escape)) {
				if(AGGameState.isBackButtonOverridden) return;
				if (homeButton != null) {
					AGGameState.gotoHomeScreen();
				}
				else {
          			AGGameState.exitAll();
				}
      		}
  		}
		#endif
	}
	
	void OnApplicationPause(bool pause) {
		if (pause) {
			AGGameState.saveStudyTime();
		}
	}
	
	
	void setupUI() {
		float LandscapeUnityWidth = AGUtility.LandscapeUnityWidthWithFullCamera();
		float homeYPos = 208f;
		float homeXPos = (LandscapeUnityWidth/2.0f) - 42.0f;  
		
		if (AGGameSeparate.homeButtonPosition == AGHomeButtonPosition.AGHomeButtonPositionLeftBottom || AGGameSeparate.homeButtonPosition == AGHomeButtonPosition.AGHomeButtonPositionRightBottom)
		{
			homeYPos = (-390.0f + 32.0f ) ;
		}
		else if ( AGGameSeparate.homeButtonPosition == AGHomeButtonPosition.AGHomeButtonPositionLeftMid || AGGameSeparate.homeButtonPosition == AGHomeButtonPosition.AGHomeButtonPositionRightMid)
		{
			homeYPos = 0.0f;  // center position
		}
		
		else 
		{
			homeYPos = 208f;
		}
		
		float positionMultiplier = 1.0f;
		if ( AGGameSeparate.homeButtonPosition == AGHomeButtonPosition.AGHomeButtonPositionLeftBottom || AGGameSeparate.homeButtonPosition == AGHomeButtonPosition.AGHomeButtonPositionLeftMid || AGGameSeparate.homeButtonPosition == AGHomeButtonPosition.AGHomeButtonPositionLeftTop)
		{
			positionMultiplier = -1.0f;
		}
		

		if (homeButton) {
			
			homeButton.transform.localScale = new Vector3(positionMultiplier * 84f,84f,1f);
			homeButton.transform.position = new Vector3(positionMultiplier * (homeXPos),homeYPos,homeButton.transform.position.z);
			if (AGGameSeparate.DisableHomeScreen ){
				homeButton.SetActive(false);
				}
			
			AGAdBanner.CreateAdBanner(1, 400);
		}

		if (worldButton) {
			
			homeXPos *= -1.0f; // because world is always on the left i know
			
			if( childImage== null ) {
				childImage = Instantiate(Resources.Load(AGTopMenu.ChildImagePrefabPath)) as GameObject;
			}
			
			
			ChildImage childImageComponent = childImage.GetComponent<ChildImage>();
			
			if(AGGameState.currentGameIndex == 30 
				|| AGGameState.currentGameIndex == 32){
				childImageComponent.disableStarCountAndImage();
			}else {
				childImageComponent.starCount.color = starCountColor;
			}
			
			worldButton.transform.localScale = new Vector3(84f,84f,1f);			
			worldButton.transform.position = new Vector3(-1000f + homeXPos,homeYPos,worldButton.transform.position.z);
			
			childImage.transform.position = new Vector3(homeXPos+20f,homeYPos+1000f,childImage.transform.position.z);
		}
		
	}
				
}
