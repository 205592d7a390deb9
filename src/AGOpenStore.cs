/*
 * Button that opens the store page when a press both starts and ends on its collider, optionally
 * behind a passcode popup. Finger-down dims the button and records whether the press began on it.
 * Finger-up restores full opacity and acts only if that flag is set and the release hits the same
 * object.
 */
using UnityEngine;

public class AGOpenStore : MonoBehaviour{
    
	private bool startingFromButton = false;
	
	// Use this for initialization
	void Start ()
    {
		// A transparent shader lets the alpha changes below show as dimming.
		gameObject.renderer.material.shader = Shader.Find("Transparent/Unlit");
    }
    
	private void OnDisable()
	{
		FingerGestures.OnFingerDown -= FingerGesturesOnFingerDown;
        FingerGestures.OnFingerUp -= FingerGesturesOnFingerUp;
	}
	
	private void OnEnable()
	{
		FingerGestures.OnFingerDown += FingerGesturesOnFingerDown;
        FingerGestures.OnFingerUp += FingerGesturesOnFingerUp;
	}
	
	private void FingerGesturesOnFingerDown(int fingerIndex, Vector2 fingerPos) 
	{ 
        GameObject obj = PickObject(fingerPos);

        // Cleared on every press, so a press that began elsewhere cannot open the store on
        // release.
        startingFromButton = false;

        if (obj == null)
            return;
        
        if (obj == this.gameObject)
		{
			this.gameObject.renderer.material.color = new Color(1.0f, 1.0f, 1.0f, 0.5f);
            startingFromButton = true;
        }        
	}

 	private void FingerGesturesOnFingerUp(int fingerIndex, Vector2 fingerPos, float timeHeldDown) 
    {
        this.gameObject.renderer.material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        GameObject obj = PickObject(fingerPos);
        if ( (obj == this.gameObject) && startingFromButton) 
		{
			// With the passcode disabled the store opens at once; otherwise the passcode prefab is
			// shown, with this object as its delegate.
			if (AGGameSeparate.DisablePasscode)
        		OpenStore();
			else
				ShowPasscode();	
		}
            
    }
    
    GameObject PickObject(Vector2 screenPos)
    {
        Ray screenRay = Camera.main.ScreenPointToRay(screenPos);
        RaycastHit hit;
        

        // Returns the GameObject of the first collider hit from the main camera, or null when the
        // ray hits nothing.
        if (Physics.Raycast(screenRay, out hit))
        {
            return hit.collider.gameObject;
        }

        return null;
    }

    public static void OpenStore()
    { 
		AGAnalytics.sendEvent("Marketing Banner", "Banner Clicked", "Banner", 1);
		
		// Fills in the default URL only when none is set, so a URL set elsewhere is kept.
		if (string.IsNullOrEmpty(AGGameSeparate.storeURL))
			AGGameSeparate.SetupDefaultStoreURL();
		
        Application.OpenURL(AGGameSeparate.storeURL);
    }
	
	void PasscodeComplete() 
	{ 
		OpenStore(); 
	}

    void ShowPasscode()
    {
        string popupName = "Passcode/PasscodePrefab";

        GameObject popupObject = Instantiate(Resources.Load(popupName)) as GameObject;

        AGPasscodeView pcView = popupObject.GetComponent<AGPasscodeView>();
        if (pcView != null)
		{	
            pcView.delegateGameObject = this.gameObject;
		}
    }
}
