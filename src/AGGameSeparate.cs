/*
 * Holds the game's global settings as static fields. It also reorders the world rows so that the
 * current world, and its current game or book, come first. sortAllWorldRows takes the row
 * Hashtables, picks the row at currentWorldRow and passes it to sortGameRow or sortBookRow
 * according to its "worldName". A lock timer saves a start time in PlayerPrefs on the first check.
 * Once LockAppDays have passed, GameTimeExpired clears the current world, game and book, and after
 * that the sorts leave their input order as it is.
 */
using UnityEngine;
using System.Collections;
using System;

//
//AGGameSeparate is a global class that store global variables for the game as AdsID, BundleId
//
public class AGGameSeparate
{
		public AGGameSeparate ()
		{
		}

		public static AGGameBuildIndex GameBuildIndex=AGGameBuildIndex.k_Professions_IV_Halloween;

		public static AGGameIndex currentGameIndex=AGGameIndex.k_IckyWorld_DressUp;
		public static AGBookIndex currentBookIndex=AGBookIndex.k_None;
		public static AGWorldRow currentWorldRow=AGWorldRow.k_IckyWorld;

		public static AGHomeButtonPosition homeButtonPosition=AGHomeButtonPosition.AGHomeButtonPositionRightTop;
		public static string homeButtonImage= AGHomeButtonImages.defaultURL;

		public static bool DisableHomeScreen=false;
		public static bool DisableBannerHomeScreen=false;
		public static bool DisableBanner=false;
		public static bool DisablePasscode=false;
		public static bool EnableAdMob=false;
		public static bool HomeScreenOnStart=true;
		public static bool EnableFullScreenBanner=false;

		//Full screen banner
		public static string FullScreenBannerImageURL=null;
		public static string FullScreenBannerURL=null;
	
		//More Apps
		public static bool EnableMoreApps=false;
		public static string MoreAppsURL=null;
	
		//Other network settings
		public static AGAdNetwork bannerNetwork=AGAdNetwork.None;
		public static AGAdNetwork interstitialNetwork=AGAdNetwork.None;

		public static bool HasOBBFile=false;
	
	//Home Banner
	public static ArrayList bannerImages=null;
	public static ArrayList bannerURLs=null;
	public static string homeBannerImage=null;
	public static string homeBannerURL=null;

	//Store
	public static string storeURL=null;
	
	///////LOCK APP
	public static int LockAppDays=300;//300 days
	public static int InterstitialGameTime=300;//in seconds on xml
	public static string appVersion="1.1.0";


	public static void SetupDefaultStoreURL(){
		string finalURL=null;
		finalURL="https://play.google.com/store/apps/details?id=com.dorvoria.android.tab";//for android
		storeURL=finalURL;
		
	}
	
	
	/// <summary>
	/// storeURL becomes null when homeBannerURL is null or empty.
	/// </summary>
	public static void SetupStoreURLToHomeBanner(){
		string finalURL=null;
		if(!String.IsNullOrEmpty(homeBannerURL)){
			finalURL=homeBannerURL;
		}
		storeURL=finalURL;
	}
	
	
	/// <summary>
	/// Removes entries from _allRows and returns a new list. Take rows A,B,C,D: with
	/// currentWorldRow 2 and C a game row, the result is A, sorted C, B, D. With currentWorldRow 0
	/// it is sorted A, B, C, D. If C is the Books row, it is sorted C, A, B, D. An index out of
	/// range returns the input untouched.
	/// </summary>
	public static ArrayList sortAllWorldRows(ArrayList _allRows){
		int i=(int)currentWorldRow;
		if(i<0 || i>=_allRows.Count) return _allRows;
		
		ArrayList finalRows=new ArrayList();
		Hashtable myRow=(Hashtable)_allRows[i];
		
		// A Books row goes first; a game row goes second, behind row 0 (row 0 itself stays first).
		if(myRow["worldName"].Equals("Books")){
			myRow=sortBookRow(myRow);
			
		}else{
			Hashtable mainRow=(Hashtable)_allRows[0];
			if(i!=0) finalRows.Add(mainRow);
			myRow=sortGameRow(myRow);
		}
		
		finalRows.Add(myRow);
		
		
		// Row i is removed before row 0 so the earlier index still points at the right row; row 0
		// is removed only where it was placed already.
		_allRows.RemoveAt(i);
		if(finalRows.Count>1) _allRows.RemoveAt(0);
		finalRows.AddRange(_allRows);
		
		return finalRows;
	}
	
	
	/// <summary>
	/// Returns a shallow copy of the row whose "games" list is rebuilt with the first game matching
	/// currentGameIndex moved to the front and the rest kept in order. For example, games with
	/// indexes 3,5,7 and current index 5 become 5,3,7. The input row and its list stay unchanged,
	/// and with no match the order stays the same.
	/// </summary>
	public static Hashtable sortGameRow(Hashtable _row){
		if(currentGameIndex==AGGameIndex.k_None) return _row;
		
		Hashtable finalRow=new Hashtable();
		finalRow=(Hashtable)_row.Clone();
		ArrayList games=(ArrayList)finalRow["games"];
		
		ArrayList barginning= (ArrayList)games.Clone();
		ArrayList sortedGames=new ArrayList();
		
		finalRow.Remove("games");
		
		foreach(Hashtable tempGame in barginning){
			AGGameIndex tIndex=(AGGameIndex)AGGameState.GetAsInt(tempGame["gameIndexInLoop"]);
			
			if(tIndex==currentGameIndex){
				sortedGames.Add(tempGame);
				// The removal is followed at once by break, so the foreach never resumes over the
				// changed list.
				barginning.Remove(tempGame);
				break;
			}
			
		}
		
		sortedGames.AddRange(barginning);
		
		finalRow.Add("games",sortedGames);
		
		return finalRow;
	}
	
	/// <summary>
	/// Does the same reordering as sortGameRow, keyed on currentBookIndex.
	/// </summary>
	public static Hashtable sortBookRow(Hashtable _row){
		
		if(currentBookIndex==AGBookIndex.k_None) return _row;
		
		Hashtable finalRow=new Hashtable();
		finalRow=(Hashtable)_row.Clone();
		
		ArrayList games=(ArrayList)finalRow["games"];
		
		ArrayList barginning= (ArrayList)games.Clone();
		ArrayList sortedGames=new ArrayList();
		
		finalRow.Remove("games");
		
		foreach(Hashtable tempGame in barginning){
			AGBookIndex tIndex=(AGBookIndex)AGGameState.GetAsInt(tempGame["gameIndexInLoop"]);
			
			if(tIndex==currentBookIndex){
				sortedGames.Add(tempGame);
				barginning.Remove(tempGame);
				break;
			}
			
		}
		
		sortedGames.AddRange(barginning);
		
		finalRow.Add("games",sortedGames);
		
		return finalRow;
	}
	
	
	public static void GameTimeExpired(){
		currentBookIndex=AGBookIndex.k_None;
		currentGameIndex=AGGameIndex.k_None;
		currentWorldRow=AGWorldRow.k_None;
		DisableHomeScreen=false;
	}




	/// <summary>
	/// Each part of the local time goes into its own key, and Save writes them all to disk at once.
	/// </summary>
	public static void SaveStartingDate(){
		
		DateTime now=DateTime.Now;
		
		PlayerPrefs.SetInt("AGStartDay",now.Day);
		
		PlayerPrefs.SetInt("AGStartMonth",now.Month);
		
		PlayerPrefs.SetInt("AGStartYear",now.Year);
		
		PlayerPrefs.SetInt("AGStartHour",now.Hour);
		
		PlayerPrefs.SetInt("AGStartMinute",now.Minute);
		
		PlayerPrefs.SetInt("AGStartSecond",now.Second);
		
		PlayerPrefs.Save();
		      
	}
	
	/// <summary>
	/// Missing keys read as 0, so this works only after SaveStartingDate has run; CheckIfExpired
	/// guards it by testing the year first.
	/// </summary>
	public static DateTime GetStartingDate(){
		
		int y=PlayerPrefs.GetInt("AGStartYear");
		
		int m=PlayerPrefs.GetInt("AGStartMonth");
		
		int d=PlayerPrefs.GetInt("AGStartDay");

		int h=PlayerPrefs.GetInt("AGStartHour");
		
		int mi=PlayerPrefs.GetInt("AGStartMinute");
		
		int s=PlayerPrefs.GetInt("AGStartSecond");
		
		return new DateTime(y,m,d,h,mi,s);
	}
	
	/// <summary>
	/// A start time plus LockAppDays of 300 expires after 300 days, and every later call then
	/// resets the current indexes again. The method returns false on every path, so callers learn
	/// of expiry only from the reset state.
	/// </summary>
	public static bool  CheckIfExpired(){
		
		int x=PlayerPrefs.GetInt("AGStartYear");

		if(x==0){//if prefs are not saved, save new date prefs
			SaveStartingDate();
		}else{
			DateTime startedDate=GetStartingDate();
			
			DateTime expirationDate=startedDate.AddDays(LockAppDays);
			
			DateTime currentDate=System.DateTime.Now;
			
			if(expirationDate.CompareTo(currentDate)<0){
				//got through games
				GameTimeExpired();
			}
			
		}
		return false;
	}
}
