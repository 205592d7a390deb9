/*
 * Shows subscription popups loaded from Resources and closes a popup when it is tapped. The static
 * Show methods instantiate a prefab. For the subscription variants, they also replace the
 * container texture with one chosen by the overload: game, book or video. While a popup instance
 * is alive, the store URL is the default one. When the popup is disabled, including when a tap
 * destroys it, the tap handler is removed and the URL switches to the home banner URL. A second
 * pair of static tables maps games and books to popup image names, built lazily on the first
 * lookup.
 */
using UnityEngine;
using System.Collections.Generic;

public class AGSubscriptionPopup : MonoBehaviour 
{
    public GameObject popupImage;
    /// <summary>
    /// Object whose material texture the Show methods replace; it must be assigned in the prefab,
    /// since those methods write to its renderer without a null check.
    /// </summary>
    public GameObject popupContainer;
	
	/// <summary>
	/// Built lazily by createEnrollScreensDictionary and shared by all instances.
	/// </summary>
	static Dictionary<AGGameIndex,string> gameScreensDictionary = null;
	static Dictionary<AGBookIndex,string> bookScreensDictionary = null;
	
    // Use this for initialization
    void Start () 
	{
        
		// Subscribed in Start rather than OnEnable, so the handler is added once per instance;
		// OnDisable removes it.
		FingerGestures.OnFingerTap += FingerGestures_OnFingerTap;
		// Each new popup resets the store URL to the default one.
		AGGameSeparate.SetupDefaultStoreURL();
	}
	
	void OnDisable()
	{
		FingerGestures.OnFingerTap -= FingerGestures_OnFingerTap;
		// Switches to the home banner URL when the popup goes away; Destroy in the tap handler
		// disables the object first, so this also runs then.
		AGGameSeparate.SetupStoreURLToHomeBanner();
	}
	
	private void FingerGestures_OnFingerTap(int fingerIndex, Vector2 fingerPos, int tapCount)
	{
		
        GameObject obj = PickObject(fingerPos);

        if (obj == null)
            return;
        
        // Only a tap whose ray hits this popup's own collider closes it; taps on other colliders
        // or on empty space are ignored.
        if (obj == this.gameObject)
		{	
			Destroy(this.gameObject);
		}

                                 
	}
	
	GameObject PickObject(Vector2 screenPos)
    {
        Ray screenRay = Camera.main.ScreenPointToRay(screenPos);
        RaycastHit hit;
        

        if (Physics.Raycast(screenRay, out hit))
        {
            return hit.collider.gameObject;
        }

        return null;
    }
	/// <summary>
	/// Instantiates the benefits prefab as it is, without a texture change or a component lookup.
	/// </summary>
	public static void ShowSubscriptionBenefitsPop () {
		
		string popupName = "SubscriptionPops/Prefabs/SubscriptionBenefits";

        GameObject popupObject = Instantiate(Resources.Load(popupName)) as GameObject;
	}
	
	/// <summary>
	/// Loads the shared popup prefab and sets its container to the game texture; the prefab must
	/// carry an AGSubscriptionPopup, since GetComponent's result is used without a null check.
	/// </summary>
	public static void ShowSubscriptionPop(AGGameIndex _gameIndex)
    {
        string popupName = "SubscriptionPops/Prefabs/SubscriptionPopup";

        GameObject popupObject = Instantiate(Resources.Load(popupName)) as GameObject;

        AGSubscriptionPopup subsPop = popupObject.GetComponent<AGSubscriptionPopup>();
		subsPop.popupContainer.renderer.material.mainTexture = Resources.Load( "SubscriptionPops/Sprites/Containers/UI_CompleteDorvoriaAppPopup") as Texture2D;
	}
	
	/// <summary>
	/// Same flow as the game overload, with the book texture.
	/// </summary>
	public static void ShowSubscriptionPop(AGBookIndex _bookIndex)
    {
        string popupName = "SubscriptionPops/Prefabs/SubscriptionPopup";

        GameObject popupObject = Instantiate(Resources.Load(popupName)) as GameObject;

        AGSubscriptionPopup subsPop = popupObject.GetComponent<AGSubscriptionPopup>();
		subsPop.popupContainer.renderer.material.mainTexture = Resources.Load( "SubscriptionPops/Sprites/Containers/UI_CompleteDorvoriaAppPopup_Book") as Texture2D;
	}
	
	/// <summary>
	/// Same flow again with the video texture; it takes a game index because videos are listed in
	/// AGGameIndex.
	/// </summary>
	public static void ShowSubscriptionPopForVideos(AGGameIndex _gameIndex)
    {
        string popupName = "SubscriptionPops/Prefabs/SubscriptionPopup";

        GameObject popupObject = Instantiate(Resources.Load(popupName)) as GameObject;

        AGSubscriptionPopup subsPop = popupObject.GetComponent<AGSubscriptionPopup>();
		subsPop.popupContainer.renderer.material.mainTexture = Resources.Load( "SubscriptionPops/Sprites/Containers/UI_CompleteDorvoriaAppPopup_Video") as Texture2D;
	}

	/// <summary>
	/// Returns the popup image name for a game, or string.Empty if it has none; for example,
	/// k_PlayPen gives "PD_PopUp_JW-Playpen".
	/// </summary>
	private static string GetPopupImageName(AGGameIndex _gameIndex)
	{
		createEnrollScreensDictionary();
		
		string retString = string.Empty;
		
		if(gameScreensDictionary.ContainsKey(_gameIndex))
		{
			retString = gameScreensDictionary[_gameIndex];
		}
		
		return retString;
	}
	
	/// <summary>
	/// Book version; only the listed books have names, so, for example, k_Book_PairOfPears gives
	/// string.Empty.
	/// </summary>
	private static string GetPopupImageName(AGBookIndex _bookIndex)
	{
		createEnrollScreensDictionary();
		
		string retString = string.Empty;
		
		if(bookScreensDictionary.ContainsKey(_bookIndex))
		{
			retString = bookScreensDictionary[_bookIndex];
		}
		
		return retString;
	}
	
	/// <summary>
	/// Builds each table only while it is still null, filling a local and assigning the field at
	/// the end, so later calls cost only the two null checks.
	/// </summary>
	private static void createEnrollScreensDictionary()
	{
		//gameIndex
		if(gameScreensDictionary == null)
		{
			Dictionary<AGGameIndex,string> temp =
				new Dictionary<AGGameIndex,string>();
			
			// Add throws on a repeated key, so each game may be listed once; k_NamingFruits and
			// k_2DShapesColors have no entry and resolve to string.Empty.
			temp.Add(AGGameIndex.k_BeeWorld_Picnic,"PD_PopUp_BW-Realworldmath");
			temp.Add(AGGameIndex.k_Beeworld_CoutingUpDown,"PD_PopUp_BW-CountingUpandDown");
			temp.Add(AGGameIndex.k_Beeworld_NumberSequence,"PD_PopUp_BW-NumberSequence");
			temp.Add(AGGameIndex.k_BeeWorld_ObjectBaseDivision,"PD_PopUp_BW-PollenDivision");
			temp.Add(AGGameIndex.k_Beeworld_NumberTracing,"PD_PopUp_BW-NumberTracing");
			
			temp.Add(AGGameIndex.k_ShapeWorld_DrawingShapes,"PD_PopUp_SW-Colouring");
			temp.Add(AGGameIndex.k_ShapeWorld_SenseOfBalance,"PD_PopUp_SW-Senseofbalance");
			temp.Add(AGGameIndex.k_ShapeWorld_SenseOfSpace,"PD_PopUp_SW-Senseofspace");
			temp.Add(AGGameIndex.k_ShapeWorld_ShapeBuilding,"PD_PopUp_SW-Shapebuilding");
			temp.Add(AGGameIndex.k_ShapeWorld_Stickers,"PD_PopUp_SW-StickerCustomization");
			
			temp.Add(AGGameIndex.k_Icky_BathTime,"PD_PopUp_IW-Bathtime");
			temp.Add(AGGameIndex.k_Icky_BrushTime,"PD_PopUp_IW-Toothbrush");
			temp.Add(AGGameIndex.k_IckyWorld_DressUp,"PD_PopUp_IW-Dressup");
			
			temp.Add(AGGameIndex.k_FishWorld_HideNSeek,"PD_PopUp_FW-RecognizingNumerals");
			temp.Add(AGGameIndex.k_FishWorld_CountingUpto10,"PD_PopUp_FW-Countingupto10");
			temp.Add(AGGameIndex.k_FishWorld_SenseofQuantity,"PD_PopUp_FW-Senseofquantity");
			temp.Add(AGGameIndex.k_FishWorld_WhaleGame,"PD_PopUp_FW-Objectbasedmath");
			
			temp.Add(AGGameIndex.k_ShapePond,"PD_PopUp_JW-2-D-Shapes");
			temp.Add(AGGameIndex.k_PlayPen,"PD_PopUp_JW-Playpen");
			
			temp.Add(AGGameIndex.k_JungleWorld_HideNSeek,"PD_PopUp_JW-VisualScanning");
			temp.Add(AGGameIndex.k_ShapeSortBySize,"PD_PopUp_JW-SizeComparison");
			temp.Add(AGGameIndex.k_MemoryAnimal,"PD_PopUp_JW-AnimalMemory");
			temp.Add(AGGameIndex.k_MemoryPeacock,"PD_PopUp_JW-MatchingABC");
			temp.Add(AGGameIndex.k_JungleWorld_MatchingQuantities,"PD_PopUp_JW-MatchingQuantities");
			temp.Add(AGGameIndex.k_JungleWorld_SlingKing,"PD_PopUp_JW-SlingKing");
			
			temp.Add(AGGameIndex.k_CircusWorld_FindTheAlphabet_K1,"PD_PopUp_CW-Alphabetsounds");
			temp.Add(AGGameIndex.k_CircusWorld_ABCHidenSeek,"PD_PopUp_CW-ABCHidenseek");
			temp.Add(AGGameIndex.k_CircusWorld_ShootingGallery,"PD_PopUp_CW-LSG");
			temp.Add(AGGameIndex.k_CircusWorld_ReadingFromLeftToRight,"PD_PopUp_CW-Slidealongrhymes");
			temp.Add(AGGameIndex.k_CircusWorld_StackSortingI,"PD_PopUp_CW-Consonants");
			temp.Add(AGGameIndex.k_CircusWorld_FindTheAlphabet,"PD_PopUp_CW-AlphabetGame");
			temp.Add(AGGameIndex.k_CircusWorld_TracingLines,"PD_PopUp_CW-TracingLines");
			temp.Add(AGGameIndex.k_CircusWorld_TracingLowerCase,"PD_PopUp_CW-Tracinglowercase");
			temp.Add(AGGameIndex.k_CircusWorld_TracingUpperCase,"PD_PopUp_CW-Tracinguppercase");
			temp.Add(AGGameIndex.k_CircusWorld_SoundingOutWords,"PD_PopUp_CW-Wordsoundblending");
			temp.Add(AGGameIndex.k_CircusWorld_PuzzleSpelling,"PD_PopUp_CW-PuzzleSpelling");
			temp.Add(AGGameIndex.k_CircusWorld_ShootingGallery_K1,"PD_PopUp_CW-Lettersoundgallery");
			temp.Add(AGGameIndex.k_CircusWorld_StackSortingII,"PD_PopUp_CW-Sortingbystartingsound");
			temp.Add(AGGameIndex.k_CircusWorld_StartingSoundDerby,"PD_PopUp_CW-Startingsoundderby");
			temp.Add(AGGameIndex.k_CircusWorld_WhatElseStartsWith,"PD_PopUp_CW-Wordstartingsounds");
			
			temp.Add(AGGameIndex.k_Video_SingAlongSong,"PD_PopUp_Video_SingAlong");
			temp.Add(AGGameIndex.k_Video_BestFriend,"PD_PopUp_Video_BestFriends");
			temp.Add(AGGameIndex.k_Video_Collaboration,"PD_PopUp_Video_Collaboration");
			temp.Add(AGGameIndex.k_Video_Intro,"PD_PopUp_Video_Introduction");
			
			gameScreensDictionary = temp;
		}
		
		//book
		if(bookScreensDictionary == null)
		{
			Dictionary<AGBookIndex,string> temp =
				new Dictionary<AGBookIndex,string>();
			// Eighteen books are listed, and any book not listed resolves to string.Empty.
			temp.Add(AGBookIndex.k_Book_RockAByBaby,"PD_PopUp_RockAByeBaby");
			temp.Add(AGBookIndex.k_Book_TwinkleTwinkleLittleStar,"PD_PopUp_TwinkleTwinkleLittleStar");
			temp.Add(AGBookIndex.k_Book_EarlyToBed,"PD_PopUp_EarlyToBedEarlyToRise");
			temp.Add(AGBookIndex.k_Book_FiveMonkeys,"PD_PopUp_LittleMonkeys");
			temp.Add(AGBookIndex.k_Book_Lambkins,"PD_PopUp_LambKins");
			
			temp.Add(AGBookIndex.k_Book_ItsyBitsySpider,"PD_PopUp_ItsyBitsySpider");
			temp.Add(AGBookIndex.k_Book_BedTime,"PD_PopUp_BedTime");
			temp.Add(AGBookIndex.k_Book_Caterpillar,"PD_PopUp_Caterpillar");
			temp.Add(AGBookIndex.k_Book_FiveLittleDucks,"PD_PopUp_5LittleDucks");
			temp.Add(AGBookIndex.k_Book_IckysLamb,"PD_PopUp_IckyHadALittleLamb");
			
			temp.Add(AGBookIndex.k_Book_LittleMissMaya,"PD_PopUp_LittleMissMaya");
			temp.Add(AGBookIndex.k_Book_FarmerInTheDell,"PD_PopUp_FarmerInTheDell");
			temp.Add(AGBookIndex.k_Book_TwoBirds,"PD_PopUp_TwoBirds");
			temp.Add(AGBookIndex.k_Book_TheStars,"PD_PopUp_TheStars");
			temp.Add(AGBookIndex.k_Book_LittleBoyBlue,"PD_PopUp_LittleBoyBlue");
			
			temp.Add(AGBookIndex.k_Book_MarryMarryQuiteContrary,"PD_PopUp_MaryMary");
			temp.Add(AGBookIndex.k_Book_LittleBoPeep,"PD_PopUp_LittleBoPeep");
			temp.Add(AGBookIndex.k_Book_WhoFlewTheRocket,"PD_PopUp_WhoFlewTheRocket");
						
			bookScreensDictionary = temp;
		}
	}
}
