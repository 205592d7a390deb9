using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests
{
	// Screen points: one world unit is one pixel and (640, 400) is the world's origin.
	const string Home = "tap 1238 608", Store = "tap 140 100", Restore = "tap 940 100", RemoveAds = "tap 1140 100";
	static readonly string[] Passcode1234 = { "tap 540 500", "tap 640 500", "tap 740 500", "tap 540 400" };

	/// <summary>Records the calls that reach the child profile and hands them on.</summary>
	public class ChildSpy : DispatchProxy
	{
		public static List<string> Calls = new List<string> ();
		public CHILD inner;
		protected override object Invoke (MethodInfo m, object[] args) { Calls.Add (m.Name); return m.Invoke (inner, args); }
	}

	// The settings the configuration server would give, a fresh billing stand-in and a watched child.
	static Run Start (string scene = "HomeScreen", bool ads = false)
	{
		AGGameSeparate.EnableAdMob = ads;
		AGGameSeparate.bannerNetwork = AGGameSeparate.interstitialNetwork = AGAdNetwork.AGAdNetworkAdMob;
		AGGameSeparate.InterstitialGameTime = 300;
		AGGameSeparate.DisablePasscode = AGGameSeparate.DisableHomeScreen = false;
		AGGameSeparate.homeButtonPosition = AGHomeButtonPosition.AGHomeButtonPositionRightTop;
		AGGameSeparate.homeBannerURL = AGGameSeparate.storeURL = null;
		AGGameState.currentGameIndex = (int)AGGameIndex.k_None;
		AGAndroidSDKController.IAPIdentifier = "remove_ads";
		AGAndroidSDKController.AdMobBannerId = "banner-1";
		AndroidPlugin.PurchasedProducts.Clear ();
		FieldInfo current = typeof (AGGameState).GetField ("currentChild", BindingFlags.NonPublic | BindingFlags.Static);
		current.SetValue (null, null);
		CHILD spy = DispatchProxy.Create<CHILD, ChildSpy> ();
		((ChildSpy)(object)spy).inner = AGGameState.child;
		current.SetValue (null, spy);
		ChildSpy.Calls.Clear ();
		Run run = new Run (scene);
		run.Do ("wait 0.6");
		return run;
	}

	[Fact]
	public void TheFullCameraMenusHomeButtonGoesHomeOnATapToTheDashboardOnALongPressAndTheBackKeyGoesHome ()
	{
		Run run = Start ();
		Assert.Empty (run.Do ("tap 640 700", "wait 1"));
		Assert.Contains ("scene loaded: HomeScreen", run.Do (Home));
		Assert.DoesNotContain ("scene loaded: HomeScreen", run.Do ("hold 1238 608 2.2"));
		Assert.Equal (new[] { "GoToDashboardWithoutPasscode" }, ChildSpy.Calls.Where (c => c != "saveSessionTime"));
		run.Do ("pause", "resume");
		Assert.Contains ("saveStudyTime", ChildSpy.Calls);
		Assert.Contains ("scene loaded: HomeScreen", run.Do ("key Escape"));
		Run.NoExceptions ();
	}

	[Fact]
	public void AThreeSecondHoldThatMovesOnTheHomeButtonGoesToTheDashboardAndMovingOffCancelsIt ()
	{
		Run run = Start ();
		// Moving more than a few pixels makes a drag, so the long press never comes.
		run.Do ("down 1238 608", "move 1250 610", "wait 2.5");
		Assert.Empty (ChildSpy.Calls);
		run.Do ("wait 0.6", "up 1250 610");
		Assert.Contains ("GoToDashboardWithoutPasscode", ChildSpy.Calls);
		ChildSpy.Calls.Clear ();
		run.Do ("down 1238 608", "move 1100 610", "wait 3.5", "up 1100 610");
		Assert.Empty (ChildSpy.Calls);
	}

	[Fact]
	public void InGameSixTheHomeButtonWaitsHalfASecondAndTheWorldButtonSwitchesWorlds ()
	{
		Run run = Start ();
		AGGameState.currentGameIndex = 6;
		Assert.Empty (run.Do (Home, "wait 0.3"));
		Assert.Contains ("scene loaded: HomeScreen", run.Do ("wait 0.3"));
		// The world button lies left of the screen, as the menu places it.
		Camera.main.GetComponent<AGTopMenuFullCamera> ().currentWorldIndex = (AGWorldIndex)2;
		Vector3 world = Camera.main.WorldToScreenPoint (Run.Find ("WorldButton").transform.position);
		Assert.Contains ("scene loaded: HomeScreen", run.Do ("tap " + world.x + " " + world.y));
		Assert.Equal ((AGWorldRow)2, AGGameSeparate.currentWorldRow);
	}

	[Fact]
	public void TheMenuIsLaidOutForTheHomeButtonPositionAndWithoutAHomeButtonTheBackKeyExits ()
	{
		Run run = Start ();
		AGGameSeparate.homeButtonPosition = AGHomeButtonPosition.AGHomeButtonPositionLeftBottom;
		AGGameState.currentGameIndex = 30;
		run.Do ("load HomeScreen", "wait 0.1");
		Assert.Equal (new Vector3 (-598, -358, 0), Run.Find ("HomeButton").transform.position);
		Assert.Equal (-84, Run.Find ("HomeButton").transform.localScale.x);
		Assert.Equal (new Vector3 (-578, 642, 0), Run.Find ("StarCountChildImage(Clone)").transform.position);
		Assert.False (Run.Find ("StarCount").activeSelf);
		Assert.Equal ("HomeButton", Run.Find ("HomeButton").renderer.material.mainTexture.name);
		Object.Destroy (Run.Find ("HomeButton"));
		Assert.Contains ("application quit", run.Do ("wait 0.1", "key Escape"));
	}

	[Fact]
	public void ThePortraitMenusGoHomeOnATapToTheDashboardOnALongPressAndTurnTheScreenOnPause ()
	{
		Run run = Start ("TopMenuPortrait");
		string[] pause = run.Do ("pause");
		Assert.Contains ("screen orientation: LandscapeLeft", pause);
		Assert.Contains ("saveStudyTime", ChildSpy.Calls);
		Assert.Contains ("screen orientation: Portrait", run.Do ("resume"));
		run.Do ("hold 758 1110 2.2");
		Assert.Contains ("GoToDashboardWithoutPasscode", ChildSpy.Calls);
		Assert.Contains ("scene loaded: HomeScreen", run.Do ("tap 758 1110"));
		run = Start ("TopMenuPortraitAdjustHeight");
		run.Do ("hold 750 1092 2.2");
		Assert.Contains ("GoToDashboardWithoutPasscode", ChildSpy.Calls);
		Assert.Contains ("scene loaded: HomeScreen", run.Do ("tap 750 1092"));
		Run.NoExceptions ();
	}

	[Fact]
	public void AButtonShowsItsHighlightWhilePressedOnItsOwnOrItsParentsCollider ()
	{
		Run run = Start ();
		AGIAPMenu menu = Object.FindObjectOfType<AGIAPMenu> ();
		run.Do ("down 1140 100");
		Assert.Equal ("RemoveAdsSelected", menu.removeAds.renderer.material.mainTexture.name);
		Assert.Equal (Color.grey, Run.Find ("RemoveAdsIcon").renderer.material.color);
		run.Do ("move 1150 100");
		Assert.Equal ("RemoveAds", menu.removeAds.renderer.material.mainTexture.name);
		Assert.Equal (Color.white, Run.Find ("RemoveAdsIcon").renderer.material.color);
		run.Do ("up 1150 100", "down 940 100");
		Assert.Equal (Color.grey, menu.restorePurchases.renderer.material.color);
		Assert.Equal (Color.white, Run.Find ("RemoveAdsIcon").renderer.material.color);
		run.Do ("up 940 100");
		Assert.Equal (Color.white, menu.restorePurchases.renderer.material.color);
	}

	[Fact]
	public void RemoveAdsAsksThePasscodeThenThePurchaseAndOnlyABoughtProductRemovesTheAds ()
	{
		Run run = Start (ads: true);
		Assert.DoesNotContain (run.Do (RemoveAds), e => e.StartsWith ("purchase"));
		Assert.NotNull (Run.Find ("PasscodePrefab(Clone)"));
		// A wrong passcode clears what was entered and completes nothing.
		Assert.Empty (run.Do ("tap 740 300", "tap 740 300", "tap 740 300", "tap 740 300"));
		Assert.Equal ("", Run.Find ("PasscodeText").GetComponent<TextMesh> ().text);
		string[] paid = run.Do (Passcode1234);
		Assert.Contains ("purchase asked: remove_ads", paid);
		Assert.Null (Run.Find ("PasscodePrefab(Clone)"));
		// The billing stand-in answers unpaid: the menu and the banner stay.
		Assert.Empty (run.Do ("wait 1.1"));
		Assert.NotNull (Run.Find ("IAPMenu"));
		AndroidPlugin.PurchasedProducts.Add ("remove_ads");
		run.Do (Restore);
		string[] bought = run.Do (Passcode1234.Concat (new[] { "wait 1.1" }).ToArray ());
		Assert.Contains ("banner ad removed: network 0 id banner-1", bought);
		Assert.Null (Run.Find ("IAPMenu"));
		Assert.False (AGGameSeparate.EnableAdMob);
		// Bought, the menu removes itself on the next home screen.
		run.Do ("load HomeScreen", "wait 0.1");
		Assert.Null (Run.Find ("IAPMenu"));
	}

	[Fact]
	public void WithThePasscodeDisabledRemoveAdsAndTheStoreButtonActAtOnce ()
	{
		Run run = Start ();
		AGGameSeparate.DisablePasscode = true;
		Assert.Contains ("purchase asked: remove_ads", run.Do (RemoveAds));
		Assert.Contains ("open URL: https://play.google.com/store/apps/details?id=com.dorvoria.android.tab", run.Do (Store));
		Assert.Null (Run.Find ("PasscodePrefab(Clone)"));
	}

	[Fact]
	public void TheStoreButtonOpensTheStoreOnlyForAPressAndReleaseOnItAfterThePasscode ()
	{
		Run run = Start ();
		run.Do ("down 140 100", "move 400 300", "up 400 300", "down 400 300", "move 140 100", "up 140 100");
		Assert.Null (Run.Find ("PasscodePrefab(Clone)"));
		run.Do (Store);
		Assert.Empty (run.Do (Passcode1234.Take (3).ToArray ()));
		Assert.Equal ("***", Run.Find ("PasscodeText").GetComponent<TextMesh> ().text);
		string[] opened = run.Do (Passcode1234.Last ());
		Assert.StartsWith ("analytics event: Marketing Banner / Banner Clicked / Banner / 1", opened [0]);
		Assert.Equal ("open URL: https://play.google.com/store/apps/details?id=com.dorvoria.android.tab", opened.Last ());
	}

	[Fact]
	public void ASubscriptionPopupShowsItsArtAndTheDefaultStoreLinkWhileOpenAndClosesOnATap ()
	{
		Run run = Start ();
		AGGameSeparate.homeBannerURL = "https://apps.example/home";
		AGSubscriptionPopup.ShowSubscriptionPop (AGGameIndex.k_ShapePond);
		AGSubscriptionPopup.ShowSubscriptionPop (AGBookIndex.k_Book_BedTime);
		AGSubscriptionPopup.ShowSubscriptionPopForVideos (AGGameIndex.k_Video_Intro);
		AGSubscriptionPopup.ShowSubscriptionBenefitsPop ();
		run.Do ("wait 0.1");
		Assert.Equal (new[] { "UI_CompleteDorvoriaAppPopup", "UI_CompleteDorvoriaAppPopup_Book", "UI_CompleteDorvoriaAppPopup_Video", "none" },
			Object.FindObjectsOfType<AGSubscriptionPopup> ().Select (p => p.popupContainer.renderer.material.mainTexture == null ? "none" : p.popupContainer.renderer.material.mainTexture.name));
		Assert.Equal ("https://play.google.com/store/apps/details?id=com.dorvoria.android.tab", AGGameSeparate.storeURL);
		run.Do ("tap 640 400");
		Assert.Equal (3, Object.FindObjectsOfType<AGSubscriptionPopup> ().Length);
		run.Do ("tap 640 400", "tap 640 400", "tap 640 400");
		Assert.Empty (Object.FindObjectsOfType<AGSubscriptionPopup> ());
		Assert.Equal ("https://apps.example/home", AGGameSeparate.storeURL);
	}

	[Fact]
	public void BannersFollowTheNetworkInterstitialsComeEveryIntervalAndASceneLoadHidesTheBanner ()
	{
		Run run = Start (ads: true);
		Assert.Contains ("banner ad shown: network 0 id banner-1 position 1", Run.All);
		AGGameSeparate.bannerNetwork = AGAdNetwork.AGAdNetworkMdotM;
		AGAndroidSDKController.MdotMAppId = "mdotm-1";
		AGGameSeparate.interstitialNetwork = AGAdNetwork.AGAdNetworkVungle;
		AGAndroidSDKController.VungleId = "vungle-1";
		AGGameSeparate.InterstitialGameTime = 5;
		string[] load = run.Do ("load HomeScreen", "wait 0.1");
		Assert.Contains ("banner ad removed: network 0 id banner-1", load);
		Assert.Contains ("banner ad shown: network 2 id mdotm-1 position 1", load);
		Assert.Equal (new[] { "interstitial ad shown: network 3 id vungle-1", "interstitial ad shown: network 3 id vungle-1" }, run.Do ("wait 5", "wait 5"));
		// AdColony gives no banner; with ads off nothing is shown.
		AGGameSeparate.bannerNetwork = AGAdNetwork.AGAdNetworkAdColony;
		Assert.DoesNotContain (run.Do ("load HomeScreen", "wait 0.1"), e => e.StartsWith ("banner ad shown"));
		AGGameSeparate.EnableAdMob = false;
		Assert.DoesNotContain (run.Do ("load HomeScreen", "wait 6"), e => e.Contains (" ad "));
	}
}
