/*
 * Runs the launch screen. It shifts the logo and loading text to fit the screen width. When a
 * connection exists, it posts a JSON description of the app to a config endpoint and copies the
 * reply into the static AGGameSeparate and AGAndroidSDKController settings. Every path ends in
 * CheckIfExpired followed by a delayed GetOBBFile: no connection, a failed request, a parsed reply
 * or a thrown exception. GetOBBFile then either goes on to GotoHomeScreen or starts an
 * expansion-file download and retries on resume. GotoHomeScreen reads the flags the config set to
 * choose between the home screen and starting the current game.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class AGInitialScreen : MonoBehaviour
{
	/// <summary>
	/// Set only when an expansion download was started. While it is true, every resume from pause
	/// reruns GetOBBFile, so the check repeats until the main file is found.
	/// </summary>
	private bool shouldCheckObb = false;
	public GameObject loadingText;
	public GameObject logoImage;
	
	private string url = "http://config.example/webrequest";
	
	private string bundleId = string.Empty;
	private string bundleVer = string.Empty;
	
	void Start()
	{
		AGTopMenu.TopMenuImage = AGGameSeparate.homeButtonImage;
		AGTopMenu.TopMenuSelectedImage = AGGameSeparate.homeButtonImage;
		
		setupUI();
		
		// Offline startup skips the config request, so every AGGameSeparate setting keeps whatever
		// value it already holds.
		if(AGUtility.CheckForInternetConnection())
		{
			StartCoroutine(CheckConfiguration());
		}
		else
		{
			AGGameSeparate.CheckIfExpired();
			// Invoke calls the method by its string name, so renaming GetOBBFile or GotoHomeScreen
			// makes these delayed calls stop working without a compile error.
			Invoke("GetOBBFile", 0.1f);
		}
	}
	
	// This is required because of 16:9 and 4:3
	void setupUI()
	{
		// The text moves right and the logo moves left by the same DeviceWidthOffset, which
		// spreads them apart symmetrically.
		Vector3 loadingPos = loadingText.transform.position;
		loadingPos.x += AGUtility.DeviceWidthOffset();
		loadingText.transform.position = loadingPos;
		Vector3 logoPos = logoImage.transform.position;
		logoPos.x -= AGUtility.DeviceWidthOffset();
		logoImage.transform.position = logoPos;
	}
	
	void GotoHomeScreen()
	{
		// DisableHomeScreen takes priority over HomeScreenOnStart. The first and last branches
		// start the same game, so the home screen appears only when it is enabled and navigation
		// asked for it.
		if(AGGameSeparate.DisableHomeScreen)
		{
			AGGameState.startGame(AGGameSeparate.currentGameIndex);
		}
		else if(AGGameSeparate.HomeScreenOnStart) // Home Page Should be shown first always
		{
			AGGameState.gotoHomeScreen();
		}
		else
		{
			AGGameState.startGame(AGGameSeparate.currentGameIndex);
		} 
	}
	
	IEnumerator CheckConfiguration()
	{
		Hashtable postTable = new Hashtable();
		// Both values are kept in fields: the reply is looked up by bundleId, and
		// SetGoogleAnalytics reuses bundleVer.
		bundleId = AGAndroidSDKController.BundleIdentifier();
		bundleVer = AGAndroidSDKController.BundleVersion();
		Debug.Log("pkg" + bundleId);
		Debug.Log( "ver" + bundleVer);
		AGGameSeparate.appVersion = bundleVer;

		postTable.Add("platform", "android");
		postTable.Add("appVersion", bundleVer);
		if(AGUtility.isPhone())
		{
			postTable.Add("device", "Phone");
		}
		else
		{
			postTable.Add("device", "Tablet");
		}
		postTable.Add("gameBundleId", bundleId);
		postTable.Add("action", "satelliteAppConfigurations");
		
		string myJSONString = MiniJsonExtensions.toJson(postTable);
		System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
		
		Hashtable postHeader = new Hashtable();

		postHeader.Add("Content-Type", "text/json");
		postHeader.Add("Content-Length", myJSONString.Length);
		
		// Passing body bytes makes WWW send a POST. The yield suspends the coroutine until the
		// response or an error arrives.
		using (WWW www = new WWW(url, encoding.GetBytes(myJSONString), postHeader)) 
		{
			yield return www;
			// Any non-empty error string counts as failure and takes the same fallback as having
			// no connection.
			if(www.error != null && !www.error.Equals(string.Empty) && www.error.Length > 0)
			{
				Debug.Log("Error:" + www.error);
				AGGameSeparate.CheckIfExpired();
				Invoke("GetOBBFile", 0.1f);
			}
			else
			{
				
				// A missing section casts to null, and indexing it throws. Examples are no entry
				// for bundleId or no home_banner. The catch only logs the exception, so settings
				// applied before the throw stay and later ones keep their earlier values. The
				// finally block still continues startup.
				try
				{
					string jsonString = www.text;
					Debug.Log(jsonString);
					Hashtable configData = jsonString.hashtableFromJson();
					if(configData != null)
					{
						Hashtable gameConfig = (Hashtable)configData[bundleId];
						// GetAsInt turns a missing key into 0, so an absent more_apps disables
						// more apps.
						int moreApps = GetAsInt(gameConfig["more_apps"]);
						AGGameSeparate.EnableMoreApps = moreApps == 0 ? false : true;
						if(AGGameSeparate.EnableMoreApps)
						{
							AGGameSeparate.MoreAppsURL = (string)gameConfig["more_apps_link"];
						}
						
						Hashtable fullScAd = (Hashtable)gameConfig["home_promotion_banner"];
						if(fullScAd != null)
						{
							int fad = GetAsInt(fullScAd["show"]);
							// Only 1 enables the full-screen banner. Any other value leaves the
							// banner fields as they were rather than clearing them.
							if(fad == 1)
							{
								AGGameSeparate.EnableFullScreenBanner = true;
								AGGameSeparate.FullScreenBannerImageURL = (string)fullScAd["banner"];
								AGGameSeparate.FullScreenBannerURL = (string)fullScAd["link"];
							}

						}
						// Others
						int lockDays = GetAsInt(gameConfig["free_days"]);
						int adFreq = GetAsInt(gameConfig["ad_frequency"]);
						
						// Home Screen
						int h = GetAsInt(gameConfig["home_screen"]);
						// navigation is read only when home_screen is 1. Otherwise
						// HomeScreenOnStart is left unchanged.
						if(h == 1)
						{
							string nav = (string)gameConfig["navigation"];
							if(nav.Equals("home"))
							{
								AGGameSeparate.HomeScreenOnStart = true;
							}
							else
							{
								AGGameSeparate.HomeScreenOnStart = false;
							}
						}
							
						// Ad Networks
						int a = GetAsInt(gameConfig["admob"]);
						if(a == 1)
						{
							string bNetwork = (string)gameConfig["banner_network"];
							AGGameSeparate.bannerNetwork = networkFromString(bNetwork);
							
							string iNetwork = (string)gameConfig["interstitial_network"];
							AGGameSeparate.interstitialNetwork = networkFromString(iNetwork);
						}
						else
						{
							AGGameSeparate.bannerNetwork = AGAdNetwork.None;
							AGGameSeparate.interstitialNetwork = AGAdNetwork.None;

						}
						
						// Home Screen Sponsored Ad
						Hashtable homeConfig = (Hashtable)gameConfig["home_banner"];
						int hb = GetAsInt(homeConfig["show"]);
						if(hb == 1)
						{
							AGGameSeparate.homeBannerImage = (string)homeConfig["banner"];	
							AGGameSeparate.homeBannerURL = (string)homeConfig["link"];						
						}
						else
						{
							// Only the image is cleared here. homeBannerURL keeps its previous
							// value.
							AGGameSeparate.homeBannerImage = null;
						}
						
						// Banners
						Hashtable bannerConfig = (Hashtable)gameConfig["game_banners"];
						int b = GetAsInt(bannerConfig["show"]);
						int p = GetAsInt(bannerConfig["parental_check"]);
							
						if(b == 1)
						{
							ArrayList bannerList = (ArrayList)bannerConfig["list"];
							ArrayList bannerLinks = (ArrayList)bannerConfig["links"];
							if(bannerList != null && bannerList.Count > 0)
							{
								// Clone makes shallow copies of the parsed lists. bannerURLs is
								// replaced only when the reply has a non-empty links list.
								AGGameSeparate.bannerImages = (ArrayList)bannerList.Clone();
								if(bannerLinks != null && bannerLinks.Count > 0)
								{
									AGGameSeparate.bannerURLs = (ArrayList)bannerLinks.Clone();
								}
							}
							else
							{
								AGGameSeparate.bannerImages = null;
							}
							
						}
						else
						{
							AGGameSeparate.bannerImages = null;
						}
						
						// These flags come from the raw values, where 0 disables. A value such as
						// 2 leaves the feature enabled even though the branches above acted only
						// on 1.
						AGGameSeparate.DisableHomeScreen = h == 0 ? true : false;
						AGGameSeparate.DisableBannerHomeScreen = hb == 0 ? true : false;
						AGGameSeparate.DisableBanner = b == 0 ? true : false;
						AGGameSeparate.DisablePasscode =  p == 0 ? true : false;

						AGGameSeparate.EnableAdMob = a == 1 ? true : false;
						
						AGGameSeparate.LockAppDays = lockDays;
						AGGameSeparate.InterstitialGameTime = adFreq;
						
						SetAdNetworkIds(gameConfig);
						SetGoogleAnalytics(gameConfig);
						
						// This must run after the flag assignments above, or they would turn ads
						// back on for a user who has made a purchase.
						if(AGAndroidSDKController.IsProductPurchased())
						{
							AGGameSeparate.DisableBannerHomeScreen = true;
							AGGameSeparate.DisableBanner = true;

							AGGameSeparate.EnableAdMob = false;
						}
						
					}
				}
				catch (Exception exc)
				{
					Debug.Log(exc.Message);
				}
				finally
				{
					// The finally block runs after both success and a caught exception, so startup
					// always moves on to the expiry check and the expansion file step.
					www.Dispose();
					AGGameSeparate.CheckIfExpired();
					Invoke("GetOBBFile", 0.1f);
				}
			}
			
		}

	}

	/// <summary>
	/// Each value is copied straight from the reply. A missing key assigns null, and a value that
	/// is not a string throws InvalidCastException, which the caller's catch absorbs.
	/// </summary>
	void SetAdNetworkIds(Hashtable _gameConfig)
	{
		string adMobBannerID = (string) _gameConfig["admob_banner_key"];
		string adMobInterstitialID = (string) _gameConfig["admob_interstitial_key"];
		string adColonyAppID = (string) _gameConfig["adcolony_app_id"];
		string adColonyInterstialID = (string) _gameConfig["adcolony_interstitial_key"];
		string vungleId = (string) _gameConfig["vungle_key"];
		string mdotmAppId = (string) _gameConfig["mdotm_key"];
		string commerceKey = (string) _gameConfig["purchase_id"];
		string rsaKey = (string) _gameConfig["base64_key"];
		
		AGAndroidSDKController.AdMobBannerId = adMobBannerID;
		AGAndroidSDKController.AdMobInterstitialId = adMobInterstitialID;
		
		AGAndroidSDKController.AdColonyAppId = adColonyAppID;
		AGAndroidSDKController.AdColonyZoneId = adColonyInterstialID;
		
		AGAndroidSDKController.VungleId = vungleId;
		
		AGAndroidSDKController.MdotMAppId = mdotmAppId;
		
		AGAndroidSDKController.IAPIdentifier = commerceKey;
		AGAndroidSDKController.BASE64_KEY = rsaKey;
	}
	/// <summary>
	/// Runs only when analytics_id is non-empty. The static settings are assigned before
	/// AddComponent, so they are in place when the new component starts up.
	/// </summary>
	void SetGoogleAnalytics(Hashtable _gameConfig)
	{
		string gaID = (string)_gameConfig["analytics_id"];
		if(!string.IsNullOrEmpty(gaID))
		{
			Analytics.AppName = "Learnplay";
			Analytics.AppVersion = bundleVer;
			Analytics.TrackingId = gaID;
			
			GameObject obj = new GameObject("Analytics");
		    Analytics ga = obj.AddComponent<Analytics>();
		}
		
	}
	
	/// <summary>
	/// null gives 0. Boxed int, long, float and double are cast, and fractions are truncated toward
	/// zero, so 2.9 gives 2. Strings go through int.Parse, which throws on text such as "yes". Any
	/// other type, such as bool, reaches the last cast and throws InvalidCastException.
	/// </summary>
	public int GetAsInt(System.Object theObject)
	{
	    if (theObject == null )
	        return 0;
	
	    else if ((theObject).GetType() == typeof(int))
	        return (int) theObject;
	
	    else if ((theObject).GetType() == typeof(long))
	        return (int)(long) theObject;
	
	    else if ((theObject).GetType() == typeof(float))
	        return (int)(float) theObject;
	
	    else if ((theObject).GetType() == typeof(double))
	        return (int)(double) theObject;
	
	    else if ((theObject).GetType() == typeof(string))
	        return int.Parse((string)theObject);
	
	    else
	        return (int) theObject;
	}
	
	void GetOBBFile()
	{
		if(AGGameSeparate.HasOBBFile == false)
		{
			Invoke("GotoHomeScreen", 0.1f);
			return;
		}
		
		// Get File Path
		string expPath = GooglePlayDownloader.GetExpansionFilePath();
		// Get Main File Path
		string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
		
		// If Main File Does not exist
		if(mainPath == null)
		{
			// The flag is set before the fetch starts, because the resume handler in
			// OnApplicationPause relies on it to run this check again.
			shouldCheckObb = true;
			GooglePlayDownloader.FetchOBB();
		}
		else // If Main File exists
		{
			Invoke("GotoHomeScreen", 0.1f);
		}
	}
	
	/// <summary>
	/// Only resuming does anything here, and only when an expansion download was started earlier.
	/// </summary>
	void OnApplicationPause(bool pause) {
	    if (pause) 
		{
	        // About to be paused
	    } 
		else 
		{
	        // Just woken up
			// Check OBB file
			// Download if does not exist
			if(shouldCheckObb)
			{
				GetOBBFile();
			}
			
	    }
	}
	
	/// <summary>
	/// Matching is exact and case-sensitive, so "admob" maps to None, as does any unknown name. A
	/// null name throws, because Equals is called on it.
	/// </summary>
	private AGAdNetwork networkFromString(string _network)
	{		
		if(_network.Equals("AdMob"))
		{
			return AGAdNetwork.AGAdNetworkAdMob;
		}
		else if(_network.Equals("AdColony"))
		{
			return AGAdNetwork.AGAdNetworkAdColony;
		}
		else if(_network.Equals("MdotM"))
		{
			return AGAdNetwork.AGAdNetworkMdotM;
		}
		else if(_network.Equals("Vungle"))
		{
			return AGAdNetwork.AGAdNetworkVungle;
		}
		return AGAdNetwork.None;
	}
}
