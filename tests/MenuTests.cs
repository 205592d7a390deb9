/*
 * Checks the top menu, the purchase menu, subscription popups and ad handling through screen input
 * and key events. Start resets the app's statics to server-like settings, then places ChildSpy in
 * the private static currentChild field through reflection, so each method called on the child
 * profile is recorded by name and still carried out. Tests read these calls together with the
 * strings Run.Do returns and the objects found afterwards. Start waits 0.6 s after loading so the
 * scene is ready for input.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests
{
	// Screen points: one world unit is one pixel and (640, 400) is the world's origin.
	const string Home = "tap 1238 608", Store = "tap 140 100", Restore = "tap 940 100", RemoveAds = "tap 1140 100";
	const string HomeLoaded = "scene loaded: HomeScreen";
	const string StoreURL = "https://play.google.com/store/apps/details?id=com.dorvoria.android.tab";
	static readonly string[] Passcode1234 = { "tap 540 500", "tap 640 500", "tap 740 500", "tap 540 400" };

	// Records the calls that reach the child profile and hands them on.
	public class ChildSpy : DispatchProxy
	{
		public static List<string> Calls = new List<string> ();
		public CHILD inner;
		/// <summary>
		/// The call is forwarded to inner with the same arguments and its result returned;
		/// MethodInfo.Invoke wraps exceptions from the target in TargetInvocationException.
		/// </summary>
		protected override object Invoke (MethodInfo m, object[] args) { Calls.Add (m.Name); return m.Invoke (inner, args); }
	}

	// Settings as the server gives them, unpaid billing and a watched child.
	static Run Start (string scene = "HomeScreen", bool ads = false)
	{
		AGGameSeparate.EnableAdMob = ads;
		AGGameSeparate.bannerNetwork = AGGameSeparate.interstitialNetwork = AGAdNetwork.AGAdNetworkAdMob;
		AGGameSeparate.InterstitialGameTime = 300;
		AGGameSeparate.DisablePasscode = AGGameSeparate.DisableHomeScreen = false;
		AGGameSeparate.homeButtonPosition = AGHomeButtonPosition.AGHomeButtonPositionRightTop;
		AGGameSeparate.homeBannerURL = AGGameSeparate.storeURL = null;
		AGGameState.currentGameIndex = -1;
		AGAndroidSDKController.IAPIdentifier = "remove_ads";
		AGAndroidSDKController.AdMobBannerId = "banner-1";
		AndroidPlugin.PurchasedProducts.Clear ();
		// The field is cleared before AGGameState.child is read, and the spy wrapping that value
		// is written back to the same field.
		FieldInfo current = typeof (AGGameState).GetField ("currentChild", BindingFlags.NonPublic | BindingFlags.Static);
		current.SetValue (null, null);
		CHILD spy = DispatchProxy.Create<CHILD, ChildSpy> ();
		((ChildSpy)(object)spy).inner = AGGameState.child;
		current.SetValue (null, spy);
		// Calls is static and shared, so it is emptied at every start.
		ChildSpy.Calls.Clear ();
		Run run = new Run (scene);
		run.Do ("wait 0.6");
		return run;
	}

	[Fact]
	public void TheHomeButtonGoesHomeOnATapAndToTheDashboardOnALongPress ()
	{
		Run run = Start ();
		// A tap away from every button reports nothing.
		Assert.Empty (run.Do ("tap 640 700", "wait 1"));
		Assert.Contains (HomeLoaded, run.Do (Home));
		// A 2.2 s hold loads nothing and asks the child for the dashboard instead.
		Assert.DoesNotContain (HomeLoaded, run.Do ("hold 1238 608 2.2"));
		Assert.Contains ("GoToDashboardWithoutPasscode", ChildSpy.Calls);
		// A hold that moves is a drag, with no long press: 3 s on the button go to the dashboard,
		// unless the finger moves off.
		ChildSpy.Calls.Clear ();
		// The first hold slides 138 pixels off the button and never counts; the second moves 12
		// pixels and has made no call after 2.5 s.
		run.Do ("down 1238 608", "move 1100 610", "wait 3.5", "up 1100 610", "down 1238 608", "move 1250 610", "wait 2.5");
		Assert.Empty (ChildSpy.Calls);
		// Another 0.6 s takes the second hold past 3 s, so the dashboard call comes exactly once.
		run.Do ("wait 0.6", "up 1250 610");
		Assert.Equal (new[] { "GoToDashboardWithoutPasscode" }, ChildSpy.Calls);
		// Pausing saves study time, and the Escape key then goes home.
		run.Do ("pause", "resume");
		Assert.Contains ("saveStudyTime", ChildSpy.Calls);
		Assert.Contains (HomeLoaded, run.Do ("key Escape"));
		Run.NoExceptions ();
	}

	[Fact]
	public void InGameSixTheHomeButtonWaitsHalfASecondAndTheWorldButtonSwitchesWorlds ()
	{
		Run run = Start ();
		AGGameState.currentGameIndex = 6;
		// In game 6 the home tap loads nothing within 0.3 s and home by 0.6 s.
		Assert.Empty (run.Do (Home, "wait 0.3"));
		Assert.Contains (HomeLoaded, run.Do ("wait 0.3"));
		// The menu puts the world button left of the screen.
		Camera.main.GetComponent<AGTopMenuFullCamera> ().currentWorldIndex = (AGWorldIndex)2;
		Vector3 world = Camera.main.WorldToScreenPoint (Run.Find ("WorldButton").transform.position);
		Assert.Contains (HomeLoaded, run.Do ("tap " + world.x + " " + world.y));
		Assert.Equal ((AGWorldRow)2, AGGameSeparate.currentWorldRow);
	}

	[Fact]
	public void TheMenuIsLaidOutForTheHomeButtonPositionAndWithoutAHomeButtonTheBackKeyExits ()
	{
		Run run = Start ();
		AGGameSeparate.homeButtonPosition = AGHomeButtonPosition.AGHomeButtonPositionLeftBottom;
		AGGameState.currentGameIndex = 30;
		// Reloading applies the left-bottom position and game 30.
		run.Do ("load HomeScreen", "wait 0.1");
		Transform home = Run.Find ("HomeButton").transform;
		Assert.Equal (new Vector3 (-598, -358, 0), home.position);
		// The negative x scale mirrors the button for the left side.
		Assert.Equal (-84, home.localScale.x);
		Assert.Equal (new Vector3 (-578, 642, 0), Run.Find ("StarCountChildImage(Clone)").transform.position);
		Assert.False (Run.Find ("StarCount").activeSelf);
		Assert.Equal ("HomeButton", home.renderer.material.mainTexture.name);
		// Once the home button is destroyed, Escape quits the application.
		Object.Destroy (home.gameObject);
		Assert.Contains ("application quit", run.Do ("wait 0.1", "key Escape"));
	}

	[Fact]
	public void ThePortraitMenusGoHomeOrToTheDashboardAndTurnTheScreenOnPause ()
	{
		Run run = Start ("TopMenuPortrait");
		// The portrait menu turns the screen to LandscapeLeft on pause and back to Portrait on
		// resume; its home button sits at 758,1110.
		Assert.Contains ("screen orientation: LandscapeLeft", run.Do ("pause"));
		Assert.Contains ("saveStudyTime", ChildSpy.Calls);
		Assert.Contains ("screen orientation: Portrait", run.Do ("resume"));
		run.Do ("hold 758 1110 2.2");
		Assert.Contains ("GoToDashboardWithoutPasscode", ChildSpy.Calls);
		Assert.Contains (HomeLoaded, run.Do ("tap 758 1110"));
		// The adjusted-height menu puts its home button at 750,1092.
		run = Start ("TopMenuPortraitAdjustHeight");
		Assert.Contains (HomeLoaded, run.Do ("tap 750 1092"));
	}

	[Fact]
	public void AButtonShowsItsHighlightWhilePressedOnItsOwnOrItsParentsCollider ()
	{
		Run run = Start ();
		AGIAPMenu menu = Object.FindObjectOfType<AGIAPMenu> ();
		Renderer icon = Run.Find ("RemoveAdsIcon").renderer;
		// Pressing swaps in the selected texture and greys the icon; moving to 1150 restores both
		// while the finger is still down.
		run.Do ("down 1140 100");
		Assert.Equal ("RemoveAdsSelected", menu.removeAds.renderer.material.mainTexture.name);
		Assert.Equal (Color.grey, icon.material.color);
		run.Do ("move 1150 100");
		Assert.Equal ("RemoveAds", menu.removeAds.renderer.material.mainTexture.name);
		Assert.Equal (Color.white, icon.material.color);
		// Restore purchases highlights by tinting its own colour grey rather than swapping
		// texture.
		run.Do ("up 1150 100", "down 940 100");
		Assert.Equal (Color.grey, menu.restorePurchases.renderer.material.color);
		run.Do ("up 940 100");
		Assert.Equal (Color.white, menu.restorePurchases.renderer.material.color);
	}

	[Fact]
	public void RemoveAdsAsksThePasscodeThenBuysAndOnlyABoughtProductRemovesTheAds ()
	{
		Run run = Start (ads: true);
		// With ads on, RemoveAds first shows the passcode and asks for no purchase.
		Assert.DoesNotContain (run.Do (RemoveAds), e => e.StartsWith ("purchase"));
		Assert.NotNull (Run.Find ("PasscodePrefab(Clone)"));
		// A wrong passcode clears the entry and completes nothing.
		Assert.Empty (run.Do ("tap 740 300", "tap 740 300", "tap 740 300", "tap 740 300"));
		Assert.Equal ("", Run.Find ("PasscodeText").GetComponent<TextMesh> ().text);
		// The right code requests remove_ads and closes the passcode.
		Assert.Contains ("purchase asked: remove_ads", run.Do (Passcode1234));
		Assert.Null (Run.Find ("PasscodePrefab(Clone)"));
		// The billing stand-in answers unpaid: the menu and the banner stay.
		Assert.Empty (run.Do ("wait 1.1"));
		Assert.NotNull (Run.Find ("IAPMenu"));
		// Once remove_ads counts as bought, Restore with the passcode removes the banner and the
		// menu within 1.1 s.
		AndroidPlugin.PurchasedProducts.Add ("remove_ads");
		run.Do (Restore);
		string[] bought = run.Do (Passcode1234.Concat (new[] { "wait 1.1" }).ToArray ());
		Assert.Contains ("banner ad removed: network 0 id banner-1", bought);
		Assert.Null (Run.Find ("IAPMenu"));
		// Bought, the menu removes itself at start.
		run.Do ("load HomeScreen", "wait 0.1");
		Assert.Null (Run.Find ("IAPMenu"));
	}

	[Fact]
	public void TheStoreButtonOpensTheStoreForAPressAndReleaseOnItAfterThePasscode ()
	{
		Run run = Start ();
		// Neither a press that leaves the button nor one that ends on it after starting elsewhere
		// opens the passcode.
		run.Do ("down 140 100", "move 400 300", "up 400 300", "down 400 300", "move 140 100", "up 140 100");
		Assert.Null (Run.Find ("PasscodePrefab(Clone)"));
		run.Do (Store);
		// Three digits complete nothing; the fourth reports the banner-click analytics first and
		// opens the store last.
		Assert.Empty (run.Do (Passcode1234.Take (3).ToArray ()));
		string[] opened = run.Do (Passcode1234.Last ());
		Assert.StartsWith ("analytics event: Marketing Banner / Banner Clicked / Banner / 1", opened [0]);
		Assert.Equal ("open URL: " + StoreURL, opened.Last ());
		// With the passcode disabled the store and the purchase come at once.
		AGGameSeparate.DisablePasscode = true;
		Assert.Contains ("open URL: " + StoreURL, run.Do (Store));
		// Without a passcode, RemoveAds asks for the purchase at once.
		Assert.Contains ("purchase asked: remove_ads", run.Do (RemoveAds));
		Assert.Null (Run.Find ("PasscodePrefab(Clone)"));
	}

	[Fact]
	public void ASubscriptionPopupShowsItsArtAndTheDefaultStoreLinkWhileOpenAndClosesOnATap ()
	{
		Run run = Start ();
		// One popup opens for a game, a book, a video and the benefits; their textures differ by
		// suffix and the benefits popup has none.
		string banner = AGGameSeparate.homeBannerURL = "https://apps.example/home";
		AGSubscriptionPopup.ShowSubscriptionPop (AGGameIndex.k_ShapePond);
		AGSubscriptionPopup.ShowSubscriptionPop (AGBookIndex.k_Book_BedTime);
		AGSubscriptionPopup.ShowSubscriptionPopForVideos (AGGameIndex.k_Video_Intro);
		AGSubscriptionPopup.ShowSubscriptionBenefitsPop ();
		run.Do ("wait 0.1");
		Assert.Equal (new[] { "", "_Book", "_Video", "none" }, Object.FindObjectsOfType<AGSubscriptionPopup> ()
			.Select (p => p.popupContainer.renderer.material.mainTexture).Select (t => t == null ? "none" : t.name.Replace ("UI_CompleteDorvoriaAppPopup", "")));
		// While any popup is open the store URL is the default store link; each centre tap closes
		// one, and once all are closed the home banner URL is back.
		Assert.Equal (StoreURL, AGGameSeparate.storeURL);
		for (int open = 3; open >= 0; open--) {
			run.Do ("tap 640 400");
			Assert.Equal (open, Object.FindObjectsOfType<AGSubscriptionPopup> ().Length);
		}
		Assert.Equal (banner, AGGameSeparate.storeURL);
	}

	[Fact]
	public void BannersFollowTheNetworkInterstitialsRepeatAndASceneLoadHidesTheBanner ()
	{
		Run run = Start (ads: true);
		// Run.All holds every effect so far, including the banner shown during Start.
		Assert.Contains ("banner ad shown: network 0 id banner-1 position 1", Run.All);
		AGGameSeparate.bannerNetwork = AGAdNetwork.AGAdNetworkMdotM;
		AGGameSeparate.interstitialNetwork = AGAdNetwork.AGAdNetworkVungle;
		AGAndroidSDKController.MdotMAppId = AGAndroidSDKController.VungleId = "id-2";
		// With 5 s between interstitials, ten seconds show two.
		AGGameSeparate.InterstitialGameTime = 5;
		// A scene load removes the old banner and shows one on the new network with the new id.
		string[] load = run.Do ("load HomeScreen", "wait 0.1");
		Assert.Contains ("banner ad removed: network 0 id banner-1", load);
		Assert.Contains ("banner ad shown: network 2 id id-2 position 1", load);
		Assert.Equal (2, run.Do ("wait 5", "wait 5").Count (e => e == "interstitial ad shown: network 3 id id-2"));
		// With ads off nothing is shown; AdColony gives no banner.
		AGGameSeparate.EnableAdMob = false;
		Assert.DoesNotContain (run.Do ("load HomeScreen", "wait 6"), e => e.Contains ("ad shown"));
		AGGameSeparate.EnableAdMob = true;
		AGGameSeparate.bannerNetwork = AGAdNetwork.AGAdNetworkAdColony;
		Assert.DoesNotContain (run.Do ("load HomeScreen", "wait 0.1"), e => e.StartsWith ("banner ad shown"));
	}
}
