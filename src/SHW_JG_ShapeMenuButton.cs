/*
 * Acts as a menu button that opens "SHW_JG_Scene" when it is tapped, after recording 1 under
 * "JigSawFromMenu" in PlayerPrefs. Start shifts the button by the device offsets. The tap listener
 * is attached only while the object is enabled.
 */
using UnityEngine;


public class SHW_JG_ShapeMenuButton : SampleBase
{
    public SHW_JG_GameManager gameManager;
    private bool isClicked;
    void Start()
    {
        Vector3 pos = transform.localPosition;
        pos.y -= AGUtility.DeviceHeightOffset();
        pos.x += AGUtility.DeviceWidthOffset();
        transform.localPosition = pos;
    }

    void Update()
    {

    }

    void OnEnable()
    {
        FingerGestures.OnFingerTap += FingerGestures_OnTFingerTap;
    }

    void OnDisable()
    {
        FingerGestures.OnFingerTap -= FingerGestures_OnTFingerTap;
    }

    void FingerGestures_OnTFingerTap(int fingerIndex, Vector2 fingerPos, int tapCount)
    {
		// After the first tap that hits this button, every later tap on this instance is ignored,
		// so the scene load starts only once.
		if (isClicked){
			return;
		}
        GameObject pickedObject = PickObject(fingerPos);

        if (pickedObject != null && pickedObject == this.gameObject)
        {
			isClicked=true;
			PlayerPrefs.SetInt("JigSawFromMenu",1);
            Application.LoadLevel("SHW_JG_Scene");
        }
    }
}
