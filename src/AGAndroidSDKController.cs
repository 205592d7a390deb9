/*
 * Connects the game to an Android Java plugin for banner and interstitial ads, in-app purchase and
 * package queries. One hidden GameObject holds the component. It is built on the first GetInstance
 * call, which also captures the current Unity activity and the plugin class, and every static
 * wrapper goes through it. Each ad call first builds a Java Credentials object from the network
 * chosen in AGGameSeparate and from the static IDs, so those IDs must be set before use. A
 * purchase is handed to the plugin, and its result is checked once a second later; on success, ads
 * are switched off in AGGameSeparate.
 */
using UnityEngine;

public class AGAndroidSDKController:MonoBehaviour
{

    /// <summary>
    /// The key and the product identifier go straight to the plugin's purchase call. An empty
    /// IAPIdentifier makes isProductPurchased report true.
    /// </summary>
    public static string BASE64_KEY = string.Empty;
    public static string AdMobBannerId;
    public static string AdMobInterstitialId;
    public static string AdColonyAppId;
    public static string AdColonyZoneId;
    public static string MdotMAppId;
    public static string VungleId;
    public static string IAPIdentifier = string.Empty;
    private static AGAndroidSDKController	instance;
    private AndroidJavaClass dorvoriaPlugin;
    private AndroidJavaObject context;
    /// <summary>
    /// The Java banner currently on screen, or null when there is none; hideBanner destroys it and
    /// clears this field.
    /// </summary>
    private AndroidJavaObject bannerAdObject;
	
    public static AGAndroidSDKController GetInstance()
    {
        if (instance == null) {
            GameObject go = new GameObject("AGAndroidSDKController");
            instance = go.AddComponent<AGAndroidSDKController>();
            AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            instance.context = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
            instance.dorvoriaPlugin = new AndroidJavaClass("com.dorvoria.plugin.DorvoriaPlugin");
        }
        return instance;
    }

    /// <summary>
    /// Needs a live instance, since with instance null the gameObject access throws. The next
    /// GetInstance call then builds a fresh object and reads the activity again.
    /// </summary>
    public static void DestroyInstance()
    {
        Destroy(instance.gameObject);
        instance = null;
    }

    public static void ShowBannerAd(AGAdBannerPosition _position)
    {
        GetInstance().showBanner(_position);
    }

    public static void HideAdBanner()
    {
        GetInstance().hideBanner();
    }

    public static void ShowInterstitialAd()
    {
        GetInstance().showInterstitial();
    }

    private void Awake()
    {
        // Keeps the singleton alive across scene loads so that the static instance reference stays
        // valid.
        DontDestroyOnLoad(gameObject);
    }

    void OnLevelWasLoaded(int level)
    {
        // Any banner is removed on each scene load, so every new scene starts without one.
        hideBanner();
    }

    public void hideBanner()
    {
        if (bannerAdObject != null) {
            bannerAdObject.Call("DestroyBanner");
            bannerAdObject = null;
        }
    }

    public void showBanner(AGAdBannerPosition _position)
    {
        AndroidJavaObject credentials = GetBannerCredentials(_position);
        if (credentials == null)
            return;
        
        // A banner already shown is destroyed first; the returned Java object is kept so hideBanner
        // can destroy this banner later.
        hideBanner();
        bannerAdObject = dorvoriaPlugin.CallStatic<AndroidJavaObject>("getAdNetwork", context, credentials);
        bannerAdObject.Call("ShowBannerAd");
    }

    /// <summary>
    /// Unlike a banner, the interstitial Java object is not stored, so it cannot be closed from
    /// here later.
    /// </summary>
    public void showInterstitial()
    {
        AndroidJavaObject credentials = GetInterstitialCredentials();
        if (credentials == null)
            return;
        
        AndroidJavaObject interstitialAdObject = dorvoriaPlugin.CallStatic<AndroidJavaObject>("getAdNetwork", context, GetInterstitialCredentials());
        interstitialAdObject.Call("ShowInterstitial");
    }

    public AndroidJavaObject GetBannerCredentials(AGAdBannerPosition _position)
    {
        AndroidJavaObject credentials = null;
        
        // Only AdMob and MdotM give credentials; for any other network null is
        // returned and showBanner shows nothing.
        if (AGGameSeparate.bannerNetwork == AGAdNetwork.AGAdNetworkAdMob) {
            credentials = new AndroidJavaObject("com.dorvoria.plugin.model.Credentials",(int)AGGameSeparate.bannerNetwork , AdMobBannerId,(int)_position);
        } else if (AGGameSeparate.bannerNetwork == AGAdNetwork.AGAdNetworkMdotM) {
            credentials = new AndroidJavaObject("com.dorvoria.plugin.model.Credentials",(int)AGGameSeparate.bannerNetwork, MdotMAppId,(int)_position);
        }
       
        return credentials;
    }

    public AndroidJavaObject GetInterstitialCredentials()
    {
        AndroidJavaObject credentials = null;
        // AdColony is the only network that also gets a zone ID and an extra string; with
        // appVersion "1.1.0" that string is "version:1.1.0,store:google". A network with no case,
        // such as None, leaves credentials null, and showInterstitial then shows nothing.
        switch (AGGameSeparate.interstitialNetwork) {
            
            case AGAdNetwork.AGAdNetworkAdMob:{
                credentials = new AndroidJavaObject("com.dorvoria.plugin.model.Credentials",(int)AGGameSeparate.interstitialNetwork , AdMobInterstitialId,1);
                break;
            }
            case AGAdNetwork.AGAdNetworkAdColony:{
                string vars = string.Format("version:{0},store:google", AGGameSeparate.appVersion);
                credentials = new AndroidJavaObject("com.dorvoria.plugin.model.Credentials",(int)AGGameSeparate.interstitialNetwork , AdColonyAppId,1,AdColonyZoneId, vars);
                break;
            }
            case AGAdNetwork.AGAdNetworkMdotM:{
                credentials = new AndroidJavaObject("com.dorvoria.plugin.model.Credentials",(int)AGGameSeparate.interstitialNetwork , MdotMAppId,1);
                break;
            }

            case AGAdNetwork.AGAdNetworkVungle:{
                credentials = new AndroidJavaObject("com.dorvoria.plugin.model.Credentials",(int)AGGameSeparate.interstitialNetwork , VungleId,1);
                break;
            }               
        }
        
        return credentials;
    }

    public static string BundleIdentifier()
    {
        
        string identifier = GetInstance().dorvoriaPlugin.CallStatic<string>("getPackageName", GetInstance().context);
        return identifier;
    }

    public static string BundleVersion()
    {
        string version = GetInstance().dorvoriaPlugin.CallStatic<string>("getVersionName", GetInstance().context);
        return version;
    }

    /// <summary>
    /// Restoring runs the same plugin purchase flow as buying, only without the analytics event.
    /// </summary>
    public static void RestoreProducts()
    {
        GetInstance().purchaseProducts();
    }

    public static void PurchaseProducts()
    {
        AGAnalytics.sendEvent("Purchase attempt", "Remove Ads Clicked", "Remove Ads", 1);
        GetInstance().purchaseProducts();
    }

    public static bool IsProductPurchased()
    {
        return GetInstance().isProductPurchased();
    }

    private void purchaseProducts()
    {
        dorvoriaPlugin.CallStatic("purchase", context, BASE64_KEY, IAPIdentifier);
        // The status check is scheduled by method name and runs only once, one second after the
        // plugin call. If the purchase is not recorded by then, ads stay on.
        Invoke("CheckPuchaseStatus", 1);
    }

    private bool isProductPurchased()
    {
        // An unset product identifier counts as already purchased, so the delayed check goes on to
        // remove ads.
        if (string.IsNullOrEmpty(IAPIdentifier))
            return true;
        bool isPurchased = dorvoriaPlugin.CallStatic<bool>("IsPurchased", context, IAPIdentifier);
        return isPurchased;
    }

    private void CheckPuchaseStatus()
    {
        if (isProductPurchased())
            AdRemovalPurchased();
    }

    /// <summary>
    /// Removes the purchase menu if one exists and hides the banner. It then clears the banner and
    /// AdMob flags in AGGameSeparate and calls HideBanner on the main camera's object.
    /// </summary>
    private void AdRemovalPurchased()
    {
        AGIAPMenu iap = FindObjectOfType<AGIAPMenu>();
        if (iap != null)
        {
            Destroy(iap.gameObject);
        }
        
        HideAdBanner();
        
        AGGameSeparate.DisableBannerHomeScreen = true;
        AGGameSeparate.DisableBanner = true;
        AGGameSeparate.EnableAdMob = false;
        
        Camera.main.gameObject.SendMessage("HideBanner");
    }

    public static void ShowWebViewWithURL(string _url)
    {
        GetInstance().showWebViewURL(_url);
    }

    public void showWebViewURL(string _url)
    {
        // Passes the URL and the current activity to the plugin's showMoreApps call.
        dorvoriaPlugin.CallStatic("showMoreApps", context, _url);
    }
}
