/*
 * Drives a purchase menu with two tappable objects, restorePurchases and removeAds. On Start the
 * menu shifts left by the device width offset and destroys itself if the product is already
 * purchased. While enabled it listens for finger taps and raycasts from each tap into the scene.
 * When either button is hit, it starts the purchase at once if passcodes are disabled, or else
 * spawns a passcode prefab that points back at this object.
 */
using UnityEngine;

public class AGIAPMenu : MonoBehaviour
{
        public GameObject restorePurchases;
        public GameObject removeAds;
        private GameObject prevSelection;

        private void OnDisable()
        {
                FingerGestures.OnFingerTap -= FingerGestures_OnFingerTap;
        }

        /// <summary>
        /// Subscribing here and unsubscribing in OnDisable keeps the static tap event from calling
        /// into a disabled or destroyed menu.
        /// </summary>
        private void OnEnable()
        {
                FingerGestures.OnFingerTap += FingerGestures_OnFingerTap;
        }

        void Start()
        {
                Vector3 enterPos = transform.position;
                enterPos.x -= AGUtility.DeviceWidthOffset();

                transform.position = enterPos;

                if (AGAndroidSDKController.IsProductPurchased())
                {
                        Destroy(this.gameObject);
                }
        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// Both buttons end up here, so restore purchases and remove ads lead to the same
        /// PurchaseProducts call.
        /// </summary>
        void PasscodeComplete()
        {
                AGAndroidSDKController.PurchaseProducts();

        }

        void ShowPasscode()
        {
                //Show passcode		
                string passcodePath = "Passcode/PasscodePrefab";
                GameObject go = Instantiate(Resources.Load(passcodePath)) as GameObject;	
                AGPasscodeView passcodeView = go.GetComponent<AGPasscodeView>();
                if (passcodeView != null)
                {
                        passcodeView.delegateGameObject = this.gameObject;
                }
        }

        void FingerGestures_OnFingerTap(int fingerIndex, Vector2 fingerPos, int tapCount)
        {


                GameObject selection = PickObject(fingerPos);

                if (selection == null)
                {
                        return;
                }

                if (selection == restorePurchases || selection == removeAds)
                {
                        prevSelection = selection;
			
                        if (AGGameSeparate.DisablePasscode)
                        {
                                PasscodeComplete();
                        }
                        else
                        {
                                ShowPasscode();
                        }
                }
        }

        GameObject PickObject(Vector2 screenPos)
        {
                Ray ray = Camera.main.ScreenPointToRay(screenPos);
                RaycastHit hit;
                // Only objects with colliders can be picked, and the closest hit along the ray
                // wins, so anything in front of a button blocks it.
                if (Physics.Raycast(ray, out hit))
                {
                        return hit.collider.gameObject;
                }

                return null;
        }
}
