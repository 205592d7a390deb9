using UnityEngine;
using System;
using System.Collections;
using System.Linq;

//
//AGGameState moves the app between its screens and games, keeps session time for them, and hands
//the games' reports to the child profile
//
public static class AGGameState
{
	// The current game as an int, so the top menus can compare it with game numbers.
	public static int currentGameIndex=(int)AGGameIndex.k_None;
	public static bool isBackButtonOverridden=false;

	private static CHILD currentChild=null;

	private static string[] monthNames={"Jan","Feb","Mar","Apr","May","Jun","Jul","Aug","Sep","Oct","Nov","Dec"};

	public static CHILD child{
		get{
			if(currentChild==null) currentChild=new DummyChild();
			return currentChild;
		}
	}

	// A game's scene is the game's name: its index without the "k_" and the world, e.g. TracingLines.
	public static string sceneNameForGame(AGGameIndex _gameIndex){
		// The jigsaw's scene is the one its menu button loads by name.
		if(_gameIndex==AGGameIndex.k_Jigsaw) return "SHW_JG_Scene";
		string name=_gameIndex.ToString().Substring(2);
		return name.Contains("_") ? name.Substring(name.IndexOf('_')+1) : name;
	}

	//////// GAME FLOW

	public static void startGame(AGGameIndex _gameIndex){
		startGame(_gameIndex,AGModuleSessionTime.MANUAL_MODE);
	}

	private static void startGame(AGGameIndex _gameIndex, string _mode){
		currentGameIndex=(int)_gameIndex;
		AGGameSeparate.currentGameIndex=_gameIndex;
		// Entering closes the open module first, so its time is saved with this mode joined.
		AGModuleSessionTime.ModuleEntered(_gameIndex,_mode);
		Application.LoadLevel(sceneNameForGame(_gameIndex));
	}

	public static void gotoHomeScreen(){
		currentGameIndex=(int)AGGameIndex.k_None;
		AGModuleSessionTime.ModuleEntered(AGModuleSessionTime.HOMESCREEN_NAME,AGModuleSessionTime.MANUAL_MODE);
		Application.LoadLevel(AGModuleSessionTime.HOMESCREEN_NAME);
	}

	// The game after the given one in the loop (the order of AGGameIndex), the first after the last.
	public static void loadNextGameInLoop(AGGameIndex _gameIndex){
		int next=(int)_gameIndex+1;
		if(!Enum.IsDefined(typeof(AGGameIndex),next)) next=0;
		startGame((AGGameIndex)next,AGModuleSessionTime.AUTO_MODE);
	}

	// The home screen, showing the world's row.
	public static void switchWorlds(AGWorldIndex _worldIndex){
		AGGameSeparate.currentWorldRow=(AGWorldRow)(int)_worldIndex;
		gotoHomeScreen();
	}

	public static void gotoDashboard(){
		AGModuleSessionTime.ModuleExited(AGModuleSessionTime.CurrentModuleName,AGModuleSessionTime.MANUAL_MODE);
		child.GoToDashboardWithoutPasscode();
	}

	public static void exitAll(){
		AGModuleSessionTime.ModuleExited(AGModuleSessionTime.CurrentModuleName,AGModuleSessionTime.MANUAL_MODE);
		child.saveStudyTime();
		Application.Quit();
	}

	// A star flies from the position to the child's star count.
	public static void AnimateStarFromPosition(Vector3 _position){
		child.incrementStarCount();
		Debug.Log("star from "+_position+", stars: "+child.getStarCount());
	}

	// A number of any type (JSON gives doubles, plists longs) or a numeric string, cut to an int; null is 0.
	public static int GetAsInt(System.Object theObject){
		if(theObject==null) return 0;
		return (int)Convert.ToDouble(theObject,System.Globalization.CultureInfo.InvariantCulture);
	}

	//////// CHILD PROFILE

	public static void saveStudyTime(){
		child.saveStudyTime();
	}

	public static void saveSessionTime(string _name, double _time, string _mode){
		Debug.Log(string.Format("session time: {0} {1:0.##}s {2}",_name,_time,_mode));
		child.saveSessionTime(_name,_time,_mode);
	}

	public static string getChildName(){
		return child.getChildName();
	}

	public static byte[] getChildImage(){
		return child.getChildImage();
	}

	public static string getChildDefaultImageName(){
		return child.getChildDefaultImageName();
	}

	public static void saveImageToGallery(byte[] _imageData, string _title, string _description){
		child.saveImageToGallery(_imageData,_title,_description);
	}

	public static void saveLevelStatsDictionaryForSkillId(int _categoryID, string _categoryName, int _level, float _minThreshold, float _maxThreshold, float _obtainedThreshold, bool _hasPassed, AGLevelSnapshotType _snapshotType){
		child.saveLevelStatsDictionaryForSkillId(_categoryID,_categoryName,_level,(int)_minThreshold,(int)_maxThreshold,(int)_obtainedThreshold,_hasPassed,_snapshotType.ToString());
	}

	public static void fireNewsFeedForSkill(string _skill, int _skillId, int _level, AGNewsFeedType _type){
		child.generateNewsFeedForSkill(_skill,_skillId,_level,_type);
	}

	public static int TeacherTabFrequencyForSkillID(int _categoryID){
		return child.TeacherTabFrequencyForSkillID(_categoryID);
	}

	//////// NEWS FEED

	// The news feed texts by category name: "categoryNewsFeed", and "levels" by "levelN" with "levelNewsFeed".
	public static Hashtable getNewsFeedData(){
		TextAsset data=(TextAsset)Resources.Load("NewsFeedData");
		return data.text.hashtableFromJson();
	}

	// Newest first, by each feed's "dateTime".
	public static ArrayList sortWithDateTimeKey(ArrayList _feeds){
		return new ArrayList(_feeds.Cast<Hashtable>().OrderByDescending(feed=>(DateTime)feed["dateTime"]).ToList());
	}

	public static Hashtable dateFeedWithTime(string _date, int _time){
		Hashtable dateFeed=new Hashtable();
		dateFeed.Add("date",_date);
		dateFeed.Add("time",_time+" mins");
		dateFeed.Add("type","date");
		return dateFeed;
	}

	// The month is zero-based: day 5 of month 0 is "Jan 5".
	public static string dateToString(int _day, int _month){
		return monthNames[_month]+" "+_day;
	}
}
