// Stand-in for the AdMob plug-in (not its code): no ad network is reached and nothing is shown. It
// records each call for the host to show, and an interstitial loads as soon as it is requested.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AdMobPlugin : MonoBehaviour
{
	public enum AdSize
	{
		SMART_BANNER,
	}

	public static event Action InterstitialLoaded;

	/// <summary>What the game asked of the plug-in, oldest first.</summary>
	public static readonly List<string> calls = new List<string>();

	public void CreateBanner(string adUnitId, AdSize adSize, bool isTopPosition, string interstitialId, bool isTestDevice)
	{
		calls.Add("banner created");
	}

	public void RequestAd()
	{
		calls.Add("banner requested");
	}

	public void ShowBanner()
	{
		calls.Add("banner shown");
	}

	public void RequestInterstitial()
	{
		calls.Add("interstitial requested");
		if (InterstitialLoaded != null)
			InterstitialLoaded();
	}

	public void ShowInterstitial()
	{
		calls.Add("interstitial shown");
	}
}
