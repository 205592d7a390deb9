using UnityEngine;



public class AGTopMenuPortrait : MonoBehaviour {
	
	
	
	public GameObject homeButton;
	public GameObject worldButton;

	public AGWorldIndex currentWorldIndex = AGWorldIndex.k_None;
		

	
	
	void Awake() {
		
	}
	
	void OnDisable() {
		
		FingerGestures.OnFingerLongPress -= new FingerGestures.FingerLongPressEventHandler(FingerGestures_OnFingerLongPress);
		FingerGestures.OnFingerTap -= new FingerGestures.FingerTapEventHandler(FingerGestures_OnFingerTap);
	}
	
	void Start() {		
		
		FingerGestures.Defaults.Fingers[0].LongPress.Duration = AGUtility.HomeButtonPressDuration;
		
		FingerGestures.OnFingerTap += new FingerGestures.FingerTapEventHandler(FingerGestures_OnFingerTap);	
		FingerGestures.OnFingerLongPress += new FingerGestures.FingerLongPressEventHandler(FingerGestures_OnFingerLongPress);
		
		
		if (worldButton) {
			
			worldButton.transform.localScale = new Vector3(84f,84f,1f);
			worldButton.transform.position = new Vector3(-1000f,0f,1000f);
			
		}
		
		if(AGUtility.PORTRAIT_RESOLUTION == Vector2.zero)
			Invoke("setupUI", 0.5f);
		else 
			setupUI();
		

		
		if (homeButton != null) {
			homeButton.renderer.material.mainTexture = (Texture2D)Resources.Load(AGTopMenu.TopMenuImage);
			
			AGButtonStateImage backButtonImage = homeButton.AddComponent<AGButtonStateImage>();
			backButtonImage.imagePath = AGTopMenu.TopMenuSelectedImage;
			backButtonImage.hasCollider = true;
			
		}

	}
	
	
	void OnApplicationPause(bool pause) {
		if (pause) {
			AGUtility.setOrientationLandscape();
			AGGameState.saveStudyTime();
		}
		else {
			AGUtility.setOrientationPortrait();
		}
	}
	
	
	
	void setupUI() {
		
		float UnityWidth = AGUtility.PortraitUnityWidthWithFullCamera();
		
		float homeYPos = 470f;
		float homeXPos = (UnityWidth/2.0f) - 42.0f;
		
		if (AGGameSeparate.homeButtonPosition == AGHomeButtonPosition.AGHomeButtonPositionLeftBottom || AGGameSeparate.homeButtonPosition == AGHomeButtonPosition.AGHomeButtonPositionRightBottom)
		{
			homeYPos = -470.0f;
		}
		else if ( AGGameSeparate.homeButtonPosition == AGHomeButtonPosition.AGHomeButtonPositionLeftMid || AGGameSeparate.homeButtonPosition == AGHomeButtonPosition.AGHomeButtonPositionRightMid)
		{
			homeYPos = 0.0f;  // center position
		}
		
		else 
		{
			homeYPos = 470.0f;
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
			
			AGAdBanner.CreateAdBanner(1, 640);
		}
		
		if (worldButton) {
			
			homeXPos *= -1.0f; // because world is always on the left i know
			
			worldButton.transform.localScale = new Vector3(84f,84f,1f);
			worldButton.transform.position = new Vector3(homeXPos -1000f,homeYPos,worldButton.transform.position.z);
			
		}
		
	}
	
	void Update() {
		#if UNITY_ANDROID || UNITY_EDITOR
		if (Application.platform == RuntimePlatform.Android) {
      		if (Input.GetKeyDown(KeyCode.Escape)) {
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
		
	void FingerGestures_OnFingerLongPress(int fingerIndex, Vector2 fingerPos) {
		GameObject pickedObject = PickObject(fingerPos);		
		
		if(pickedObject == null) 
			return;
		
		if(homeButton != null && pickedObject.name.Equals(homeButton.name)) {
			Debug.Log(pickedObject);
			AGGameState.gotoDashboard();
		}

	}
	
	void FingerGestures_OnFingerTap(int fingerIndex, Vector2 fingerPos, int tapCount) {
		GameObject pickedObject = PickObject(fingerPos);		
		
		if(pickedObject == null) 
			return;
		
		if(homeButton != null && pickedObject.name.Equals(homeButton.name)) {
			AGGameState.gotoHomeScreen();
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
	
	
	
}
