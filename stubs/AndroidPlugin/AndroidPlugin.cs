// Stand-in for the Java side of the app's Android plugin, reached through AndroidJavaClass: the
// package name and version (the engine's settings), billing that answers unpaid unless a test's
// own call adds the product, ad objects for the networks' credentials, and the more-apps web view.
// Each call with an outward effect prints it.
using System.Collections.Generic;
using UnityEngine;

[AndroidJavaStandIn ("com.dorvoria.plugin.DorvoriaPlugin")]
public class AndroidPlugin
{
	/// <summary>The products bought; only a test's own call adds one.</summary>
	public static readonly HashSet<string> PurchasedProducts = new HashSet<string> ();

	public static string getPackageName (UnityPlayerActivity context) { return context.getPackageName (); }
	public static string getVersionName (UnityPlayerActivity context) { return Application.version; }

	public static void purchase (UnityPlayerActivity context, string base64Key, string productId)
	{
		EngineHost.Effect ("purchase asked: " + productId);
	}

	public static bool IsPurchased (UnityPlayerActivity context, string productId) { return PurchasedProducts.Contains (productId); }

	public static AndroidPluginAd getAdNetwork (UnityPlayerActivity context, AndroidPluginCredentials credentials) { return new AndroidPluginAd (credentials); }

	public static void showMoreApps (UnityPlayerActivity context, string url) { EngineHost.Effect ("web view: " + url); }
}

/// <summary>An ad network's credentials: network number, app or unit id, banner position, and AdColony's zone and vars.</summary>
[AndroidJavaStandIn ("com.dorvoria.plugin.model.Credentials")]
public class AndroidPluginCredentials
{
	public readonly int network, position;
	public readonly string id, zone, vars;
	public AndroidPluginCredentials (int network, string id, int position) { this.network = network; this.id = id; this.position = position; }
	public AndroidPluginCredentials (int network, string id, int position, string zone, string vars) : this (network, id, position) { this.zone = zone; this.vars = vars; }
	public override string ToString () { return "network " + network + " id " + id + (zone == null ? "" : " zone " + zone + " " + vars); }
}

/// <summary>An ad of one network, as getAdNetwork hands it out.</summary>
public class AndroidPluginAd
{
	readonly AndroidPluginCredentials credentials;
	public AndroidPluginAd (AndroidPluginCredentials credentials) { this.credentials = credentials; }
	public void ShowBannerAd () { EngineHost.Effect ("banner ad shown: " + credentials + " position " + credentials.position); }
	public void DestroyBanner () { EngineHost.Effect ("banner ad removed: " + credentials); }
	public void ShowInterstitial () { EngineHost.Effect ("interstitial ad shown: " + credentials); }
}
