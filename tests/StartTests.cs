/*
 * Starts the app from InitialScreen and checks where it goes and what it saves, offline and
 * against the configuration server, then tests the game loop, the news feed, dummy category data
 * and world row sorting. Each test calls FreshApp first because the app's settings are statics
 * that would otherwise carry over between tests in one process. Runs with online set make the
 * server requests, and freshPrefs false keeps preferences written before the run.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
	// Each Player run is a new process; here the app's statics start from their defaults again.
	static void FreshApp ()
	{
		AGGameSeparate.DisableHomeScreen = false;
		AGGameSeparate.HomeScreenOnStart = true;
		AGGameSeparate.currentGameIndex = AGGameIndex.k_IckyWorld_DressUp;
		AGGameSeparate.currentBookIndex = AGBookIndex.k_None;
		AGGameSeparate.currentWorldRow = AGWorldRow.k_IckyWorld;
		AGGameSeparate.LockAppDays = 300;
		AGGameSeparate.HasOBBFile = false;
		AGGameSeparate.bannerNetwork = AGAdNetwork.None;
		AGModuleSessionTime.CurrentModuleName = null;
		// The bundle id selects the server's settings and names the expansion file.
		Application.bundleIdentifier = "com.example.app";
		AndroidPlugin.PurchasedProducts.Clear ();
	}

	[Fact]
	public void OfflineStartSavesTheStartDateAndGoesHome ()
	{
		FreshApp ();
		Run run = new Run ("InitialScreen");
		string[] effects = run.Do ("wait 1");
		Assert.Contains ("scene loaded: HomeScreen", effects);
		// Only the year of the saved start date is checked against today.
		Assert.Equal (DateTime.Now.Year, PlayerPrefs.GetInt ("AGStartYear"));
		Assert.DoesNotContain (effects, e => e.StartsWith ("POST"));
	}

	[Fact]
	public void AMissingExpansionFileIsAskedForAndCheckedAgainOnResume ()
	{
		FreshApp ();
		AGGameSeparate.HasOBBFile = true;
		Run run = new Run ("InitialScreen");
		string[] effects = run.Do ("wait 1");
		Assert.Contains (effects, e => e.StartsWith ("expansion file download asked"));
		Assert.DoesNotContain ("scene loaded: HomeScreen", effects);
		string dir = GooglePlayDownloader.GetExpansionFilePath ();
		Directory.CreateDirectory (dir);
		// The name follows the main.version.package.obb pattern with the bundle id; one byte is
		// enough for it to be found on resume.
		File.WriteAllBytes (Path.Combine (dir, "main.1.0.com.example.app.obb"), new byte[1]);
		Assert.Contains ("scene loaded: HomeScreen", run.Do ("pause", "resume", "wait 1"));
		// Resetting HasOBBFile keeps it from reaching later tests.
		AGGameSeparate.HasOBBFile = false;
	}

	[Fact]
	public void TheCurrentGameComesWithTheHomeScreenDisabledUntilTheTrialHasRunOut ()
	{
		FreshApp ();
		AGGameSeparate.DisableHomeScreen = true;
		Run run = new Run ("InitialScreen");
		Assert.Contains ("scene loaded: DressUp", run.Do ("wait 1"));

		// Started 301 days ago with 300 lock days: the selection is reset and the home screen comes.
		FreshApp ();
		AGGameSeparate.DisableHomeScreen = true;
		// A fresh temporary folder receives a PlayerPrefs.txt of tab-separated start date parts
		// 301 days back, and PERSISTENT_DATA_PATH is set to it before the run.
		string dir = Path.Combine (Path.GetTempPath (), "player-tests", Guid.NewGuid ().ToString ("N"));
		Directory.CreateDirectory (dir);
		DateTime start = DateTime.Now.AddDays (-301);
		File.WriteAllLines (Path.Combine (dir, "PlayerPrefs.txt"), new[] {
			"AGStartYear\t" + start.Year, "AGStartMonth\t" + start.Month, "AGStartDay\t" + start.Day,
			"AGStartHour\t" + start.Hour, "AGStartMinute\t" + start.Minute, "AGStartSecond\t" + start.Second });
		Environment.SetEnvironmentVariable ("PERSISTENT_DATA_PATH", dir);
		run = new Run ("InitialScreen", freshPrefs: false);
		Assert.Contains ("scene loaded: HomeScreen", run.Do ("wait 1"));
		// The current game is reset to none, while the saved start date is kept rather than
		// rewritten.
		Assert.Equal (AGGameIndex.k_None, AGGameSeparate.currentGameIndex);
		Assert.Equal (start.Year, PlayerPrefs.GetInt ("AGStartYear"));
	}

	[Fact]
	public void OnlineStartAppliesTheServersSettingsAndBillingStaysUnpaid ()
	{
		FreshApp ();
		new Run ("InitialScreen", online: true).Do ("wait 1");
		string[] effects = Run.All;
		Assert.Contains ("POST http://config.example/webrequest", effects);
		Assert.Contains ("configuration server: settings for com.example.app", effects);
		Assert.Contains ("analytics session: UA-000000-1 Learnplay 1.0", effects);
		Assert.Contains ("scene loaded: DressUp", effects);
		Assert.True (AGGameSeparate.DisableHomeScreen);
		Assert.Equal (AGAdNetwork.AGAdNetworkMdotM, AGGameSeparate.bannerNetwork);
		Assert.Equal (AGAdNetwork.AGAdNetworkAdColony, AGGameSeparate.interstitialNetwork);
		Assert.Equal ("adcolony-zone-1", AGAndroidSDKController.AdColonyZoneId);
		Assert.Equal (30, AGGameSeparate.LockAppDays);
		Assert.Equal (120, AGGameSeparate.InterstitialGameTime);
		Assert.Equal ("https://apps.example/more", AGGameSeparate.MoreAppsURL);
		Assert.Equal ("https://apps.example/home.png", AGGameSeparate.homeBannerImage);
		Assert.True (AGGameSeparate.EnableAdMob);
		Assert.False (AGGameSeparate.DisableBanner);

		// A product bought turns the ads off.
		FreshApp ();
		// With remove_ads already bought, the same online start turns AdMob and both banners off.
		AndroidPlugin.PurchasedProducts.Add ("remove_ads");
		new Run ("InitialScreen", online: true).Do ("wait 1");
		Assert.False (AGGameSeparate.EnableAdMob);
		Assert.True (AGGameSeparate.DisableBanner);
		Assert.True (AGGameSeparate.DisableBannerHomeScreen);
	}

	[Fact]
	public void AServerWithoutSettingsForTheBundleLeavesTheDefaults ()
	{
		FreshApp ();
		// An unknown bundle id leaves every default and starts no analytics.
		Application.bundleIdentifier = "com.example.other";
		new Run ("InitialScreen", online: true).Do ("wait 1");
		string[] effects = Run.All;
		Assert.Contains ("configuration server: no settings for com.example.other", effects);
		Assert.Contains ("scene loaded: HomeScreen", effects);
		Assert.Equal (300, AGGameSeparate.LockAppDays);
		Assert.Equal (AGAdNetwork.None, AGGameSeparate.bannerNetwork);
		Assert.DoesNotContain (effects, e => e.StartsWith ("analytics"));
		// FreshApp again restores the bundle id for later tests.
		FreshApp ();
	}

	[Fact]
	public void AGameAndGoingHomeHandOneSessionTimeWithTheJoinedMode ()
	{
		FreshApp ();
		AGGameSeparate.DisableHomeScreen = true;
		Run run = new Run ("InitialScreen");
		// Standard error is captured to read the session line; the finally block restores it even
		// when an assertion fails.
		TextWriter log = Console.Error;
		StringWriter captured = new StringWriter ();
		Console.SetError (captured);
		try {
			run.Do ("wait 2.2");
			AGGameState.gotoHomeScreen ();
			Assert.Contains ("scene loaded: HomeScreen", run.Do ("wait 0.1"));
		} finally {
			Console.SetError (log);
		}
		// The game played 2.2 s and then left for home must give exactly one line: 2 s in
		// Professions with mode manual_manual.
		string[] sessions = captured.ToString ().Split ('\n').Where (l => l.StartsWith ("session time")).ToArray ();
		Assert.Equal (new[] { "session time: Professions 2s manual_manual" }, sessions);
	}

	[Fact]
	public void TheLoopMovesOnToTheNextGameAndWrapsAround ()
	{
		FreshApp ();
		Run run = new Run ("InitialScreen");
		run.Do ("wait 1");
		// TracingLowerCase follows TracingLines in the loop, and the game after the sing-along
		// video wraps round to Picnic.
		AGGameState.loadNextGameInLoop (AGGameIndex.k_CircusWorld_TracingLines);
		Assert.Contains ("scene loaded: TracingLowerCase", run.Do ("wait 0.1"));
		Assert.Equal ((int)AGGameIndex.k_CircusWorld_TracingLowerCase, AGGameState.currentGameIndex);
		AGGameState.loadNextGameInLoop (AGGameIndex.k_Video_SingAlongSong);
		Assert.Contains ("scene loaded: Picnic", run.Do ("wait 0.1"));
	}

	[Fact]
	public void TheNewsFeedIsGroupedByDateEachGroupBehindItsHeader ()
	{
		FreshApp ();
		new Run ("InitialScreen", seed: 4);
		ArrayList feed = AGGameState.child.getAllNewsFeed ();
		// Seed 4 fixes the feed: a date header first and seven feed entries.
		Assert.Equal ("date", ((Hashtable)feed [0]) ["type"]);
		Assert.Equal (7, feed.Cast<Hashtable> ().Count (f => (string)f ["type"] == "feed"));
		string header = null;
		var headers = new System.Collections.Generic.List<string> ();
		// Each feed entry must carry the date of the header before it, and no header repeats, so
		// each date forms one group.
		foreach (Hashtable entry in feed) {
			if ((string)entry ["type"] == "date") { header = (string)entry ["date"]; headers.Add (header); }
			else Assert.Equal (header, entry ["date"]);
		}
		Assert.True (headers.Count > 1);
		Assert.Equal (headers.Count, headers.Distinct ().Count ());
		Assert.StartsWith ("test has passed", (string)((Hashtable)feed [1]) ["newsFeedText"]);
	}

	[Fact]
	public void DummyCategoryDataAddsAttemptsToTheSavedResults ()
	{
		FreshApp ();
		new Run ("InitialScreen", seed: 2);
		TempCategoryData.addDummyCategoryData ();
		// Each call adds 10 to 12 attempts under Numbers in CoreDataManager 169; after two calls
		// solved lies between 12 and 18.
		int first = AGGameState.GetAsInt (((Hashtable)new CoreDataManager (169).getResultDict () ["Numbers"]) ["attempted"]);
		TempCategoryData.addDummyCategoryData ();
		Hashtable saved = (Hashtable)new CoreDataManager (169).getResultDict () ["Numbers"];
		int second = AGGameState.GetAsInt (saved ["attempted"]);
		Assert.InRange (first, 10, 12);
		Assert.InRange (second - first, 10, 12);
		Assert.InRange (AGGameState.GetAsInt (saved ["solved"]), 12, 18);
	}

	static Hashtable Row (string name, params AGGameIndex[] games)
	{
		ArrayList list = new ArrayList ();
		// Each game index is stored as a double under gameIndexInLoop and read back with
		// AGGameState.GetAsInt.
		foreach (AGGameIndex g in games) list.Add (new Hashtable { { "gameIndexInLoop", (double)(int)g } });
		return new Hashtable { { "worldName", name }, { "games", list } };
	}

	static string[] Names (ArrayList rows) { return rows.Cast<Hashtable> ().Select (r => (string)r ["worldName"]).ToArray (); }

	static ArrayList Rows ()
	{
		// The Books row holds book indices cast to game indices; IckyWorld lists DressUp second so
		// its move to the front shows.
		return new ArrayList { Row ("Main", AGGameIndex.k_Video_Intro, AGGameIndex.k_IckyWorld_DressUp), Row ("IckyWorld", AGGameIndex.k_Icky_BathTime, AGGameIndex.k_IckyWorld_DressUp),
			Row ("Books", (AGGameIndex)AGBookIndex.k_Book_TwoBirds, (AGGameIndex)AGBookIndex.k_Book_TheStars), Row ("FishWorld", AGGameIndex.k_FishWorld_HideNSeek) };
	}

	[Fact]
	public void TheCurrentRowGoesWhereTheCommentsSay ()
	{
		FreshApp ();
		// A game row goes second, behind row 0, with the current game first.
		ArrayList rows = AGGameSeparate.sortAllWorldRows (Rows ());
		Assert.Equal (new[] { "Main", "IckyWorld", "Books", "FishWorld" }, Names (rows));
		Assert.Equal (new[] { AGGameIndex.k_IckyWorld_DressUp, AGGameIndex.k_Icky_BathTime },
			((ArrayList)((Hashtable)rows [1]) ["games"]).Cast<Hashtable> ().Select (g => (AGGameIndex)AGGameState.GetAsInt (g ["gameIndexInLoop"])));
		// A Books row goes first, with the current book first.
		AGGameSeparate.currentWorldRow = (AGWorldRow)2;
		AGGameSeparate.currentBookIndex = AGBookIndex.k_Book_TheStars;
		// With TheStars current, that book moves ahead of TwoBirds at the front of the Books row.
		rows = AGGameSeparate.sortAllWorldRows (Rows ());
		Assert.Equal (new[] { "Books", "Main", "IckyWorld", "FishWorld" }, Names (rows));
		Assert.Equal (AGBookIndex.k_Book_TheStars, (AGBookIndex)AGGameState.GetAsInt (((Hashtable)((ArrayList)((Hashtable)rows [0]) ["games"]) [0]) ["gameIndexInLoop"]));
		// Row 0 as the current row stays first, and no row is lost; an unknown row changes nothing.
		AGGameSeparate.currentWorldRow = (AGWorldRow)0;
		Assert.Equal (new[] { "Main", "IckyWorld", "Books", "FishWorld" }, Names (AGGameSeparate.sortAllWorldRows (Rows ())));
		AGGameSeparate.currentWorldRow = AGWorldRow.k_None;
		Assert.Equal (new[] { "Main", "IckyWorld", "Books", "FishWorld" }, Names (AGGameSeparate.sortAllWorldRows (Rows ())));
	}
}
