using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
// Main script
// Controls loading of all data and instiantites gameObjects
public class SHW_JG_GameManager : MonoBehaviour
{
	/// <summary>
	/// Levels run from 0 to TOTAL_LEVELS, so there are four of them.
	/// </summary>
	private const int TOTAL_LEVELS = 3;
	
	public TextAsset LevelsDataPlist;
	
	private SHW_JG_Parser _plistParser;
	private SHW_JG_LevelHandler _levelHandler;
	
	public GameObject _interfaceGameObject;		
	public GameObject _MenuObject;
	//var for menu :		
	private SHW_JG_InterfaceObjects _InterfaceObjects;
	private ArrayList _shapesBoundingBox;
	private int _currentLevelNumber; 
	
	public GameObject frontLayerParent;
	private int currentQuestionindex;
	private bool isMenuVisible;
	GameObject currentFlyingObject;
	public AudioQueue audioqueue;
	Hashtable allCategoriesCoreData;
	public GameObject menuButton;
	private int currentCategoryID = 53;
	private string currentCategoryName = "Jig Saw";
	
	bool isFirstFlyingObject = true;

    //Getter for current level number
    public int CurrentLevelNumber
    {
        get
        {
            return _currentLevelNumber;
        }
    }    

    //Getter for current question index
    public int QuestionPlayed
    {
        get
        {
            return currentQuestionindex;
        }
    }

    public CoreDataManager coreManager { get; set; }
	
	/// <summary>
	/// A missing "JigSawIndex" key reads as 0, so a first run starts at level 0.
	/// </summary>
	void Start ()
	{
		//Get current level
		_currentLevelNumber = PlayerPrefs.GetInt("JigSawIndex"); 
		//Hash to Load All level plists
		_plistParser = new SHW_JG_Parser(LevelsDataPlist.text);
		_MenuObject.SetActive(false);
		//LOAd levels and game elements
		//position objects
		_levelHandler = new SHW_JG_LevelHandler(_plistParser);
		//position bounding Boxes
		_InterfaceObjects = _interfaceGameObject.GetComponent<SHW_JG_InterfaceObjects>();
		//INIT Game manager for interfaceObjects
		_InterfaceObjects.SetGameManager(this);
		// The menu button reloads this scene with JigSawFromMenu set: the menu then picks the level.
		if (PlayerPrefs.GetInt("JigSawFromMenu") == 1)
		{
			PlayerPrefs.SetInt("JigSawFromMenu", 0);
			showMenu();
		}
		else
			LoadLevel();
		StartCoroutine(FlyingObjects());
	}

	public void showMenu()
	{
		_MenuObject.SetActive(true);

		SHW_JG_Menu jigsawMenu = _MenuObject.GetComponent<SHW_JG_Menu>();
		jigsawMenu.currentLevelPlayed = _currentLevelNumber;
		jigsawMenu.ISCategoryComplete = false;
		jigsawMenu.CreateMenuWithShapes(_plistParser.GetDataForMenu());
		jigsawMenu.parentManager = this;
		isMenuVisible = true;
	}

	/// <summary>
	/// Rebuilds the level handler so a level picked from the menu starts from fresh data.
	/// </summary>
	public void LoadLevelWithNumber(int levelindex)
	{
		isMenuVisible = false;
		_currentLevelNumber = levelindex;
		_MenuObject.SetActive(false);
		//LOAd levels and game elements
		//position objects
		_levelHandler = new SHW_JG_LevelHandler(_plistParser);
		//position bounding Boxes
		_InterfaceObjects = _interfaceGameObject.GetComponent<SHW_JG_InterfaceObjects>();
		//INIT Game manager for interfaceObjects
		_InterfaceObjects.SetGameManager(this);
		LoadLevel();
	}
	
	void Update ()
	{
	}

	IEnumerator FlyingObjects() {
		// The first flying object waits 15 seconds and later ones 30.
		if (isFirstFlyingObject)
			yield return new WaitForSeconds(15f);
		else
			yield return new WaitForSeconds(30f);

		isFirstFlyingObject = false;

		// The upper bound is exclusive, so this gives 0 to 3 and 3 takes the rocket branch.
		int random = UnityEngine.Random.Range(0, 4);
		
		switch(random)
		{
		case 0:
			currentFlyingObject = (GameObject) Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("JigSaw/FlyingObjects/Plane/SHW_PlanePrefab"));
			break;
		case 1:
			currentFlyingObject = (GameObject) Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("JigSaw/FlyingObjects/Satellite/SatellitePrefab"));
			break;
		case 2:
			currentFlyingObject = (GameObject) Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("JigSaw/FlyingObjects/AlienShip/AlienshipPrefab"));
			break;
		default: 
			currentFlyingObject = (GameObject) Instantiate(LoadLocalGame.getAssetAccordingToAvailableResource("JigSaw/FlyingObjects/Rocket/RocketPrefab"));
			break;
		}
		StartCoroutine(FlyingObjects());

	}
	
	public bool showResult()
	{
		if (_levelHandler.showTheFinalResultImage())
		{
			return true;
		}
		return false;
	}

	//Main function to load every question
	private void LoadLevel()
	{
		//Pass hash data for current level to level Handler and initialize 
		_levelHandler.LoadLevelNumberWithData(getLevelNumberToLoad(), _plistParser.GetDataForLevelNumber(getLevelNumberToLoad()));
		//Pass position from levelHanders and shapes for creating objects
		_InterfaceObjects.CreateShapes(_levelHandler.GetCurrentUsedShapesList(),_levelHandler.GetCurrentUsedShapesListScale());
		_InterfaceObjects.currentShapeName = _levelHandler.currentShapeName;
		
		// Counts every question loaded, including the first one from Start.
		currentQuestionindex++;
		Debug.Log("total = "+currentQuestionindex);
	}
	
	//Returns level number based on current Questions played
	private int getLevelNumberToLoad()
	{
		return _currentLevelNumber; 
	}
	//Called from InterfaceObjects.cs when current question is answered correctly
	public void LoadNextLevel()
	{
		_levelHandler.ClearAllDataOfCurrentLevel();
		LoadLevel();
	}
	
	public void UpdateCoreData (string shapeName, bool isSolved)
	{
		// Progress is saved only while playing the saved level, so replaying an earlier level from
		// the menu advances play without moving the save.
		if (PlayerPrefs.GetInt("JigSawIndex")== _currentLevelNumber)
		{
			_currentLevelNumber++;
			// Wraps past the last level: 3 becomes 4, which exceeds 3, so play returns to 0.
			if (_currentLevelNumber > TOTAL_LEVELS)
			{
				_currentLevelNumber = 0;
			}
			PlayerPrefs.SetInt("JigSawIndex", _currentLevelNumber);
			
		}
		else
		{
			//by default increment 
			_currentLevelNumber++;
			if (_currentLevelNumber > TOTAL_LEVELS)
			{
				_currentLevelNumber = 0;
			}
				
		}
	}

	/// <summary>
	/// Converts boxed numbers to int. Null gives 0, fractions truncate toward zero (2.9 to 2, -2.9
	/// to -2), and any other boxed type throws InvalidCastException.
	/// </summary>
	public int GetAsInt(object theObject)
	{
		if (theObject == null)
		{
			return 0;
		}
		if (theObject.GetType() == typeof(int))
		{
			return (int)theObject;
		}
		if (theObject.GetType() == typeof(long))
		{
			return (int)(long)theObject;
		}
		if (theObject.GetType() == typeof(float))
		{
			return (int)((float)theObject);
		}
		if (theObject.GetType() == typeof(double))
		{
			return (int)((double)theObject);
		}
		return (int)theObject;
	}

	public void playAnimationEndOfLayer3()
	{
	}


    public void SetMenuButtonStat(bool value)
    {
    }
}
