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
}
