// Stand-ins for the ad services ChartboostSDK and AdColony, not the services themselves: no ad is
// fetched or shown; they keep what is cached or ready and print what a player would see.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;

		CBLocation(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public static class Chartboost
	{
		internal static HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static void cacheInterstitial(CBLocation location)
		{
			cached.Add(location);
			Debug.Log("Chartboost: interstitial cached at " + location);
		}

		// Showing uses the cached interstitial up.
		public static void showInterstitial(CBLocation location)
		{
			if (cached.Remove(location))
				Debug.Log("Chartboost: interstitial shown at " + location);
			else
				Debug.Log("Chartboost: no interstitial cached at " + location);
		}
	}
}

// A configured zone has one video ready; showing it uses it up until the zone is configured again.
public static class AdColony
{
	public static Action<bool> OnVideoFinished;
	internal static HashSet<string> ready = new HashSet<string>();

	public static void Configure(string appVersion, string appId, params string[] zoneIds)
	{
		foreach (string zone in zoneIds)
			ready.Add(zone);
	}

	public static bool IsVideoAvailable(string zoneId)
	{
		return ready.Contains(zoneId);
	}

	public static void ShowVideoAd(string zoneId)
	{
		if (!ready.Remove(zoneId))
			return;
		Debug.Log("AdColony: video played in zone " + zoneId);
		if (OnVideoFinished != null)
			OnVideoFinished(true);
	}
}
