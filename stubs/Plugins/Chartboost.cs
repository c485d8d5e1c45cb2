// Stand-in for the Chartboost ads SDK (namespace ChartboostSDK): rewarded videos and interstitials at a location.
// Caching a rewarded video succeeds; a shown video is watched to its end on a later frame; an interstitial prints a
// line. Written for this project from the game's calls; not Chartboost's code.
using System;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");

		readonly string _Name;
		CBLocation(string name) { _Name = name; }
		public override string ToString() { return _Name; }
	}

	public static class Chartboost
	{
		public static event Action<CBLocation> didCacheRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		/// <summary>Loads a rewarded video for the location; didCacheRewardedVideo follows on a later frame.</summary>
		public static void cacheRewardedVideo(CBLocation location)
		{
			PluginFrames.Later(() =>
			{
				if (didCacheRewardedVideo != null)
					didCacheRewardedVideo(location);
			});
		}

		/// <summary>
		/// Plays the location's rewarded video; the player watches it to the end, and didCompleteRewardedVideo
		/// follows on a later frame. The reward amount is set on Chartboost's dashboard; none is set here, so it is 0.
		/// </summary>
		public static void showRewardedVideo(CBLocation location)
		{
			Debug.Log("Chartboost: rewarded video at " + location);
			PluginFrames.Later(() =>
			{
				if (didCompleteRewardedVideo != null)
					didCompleteRewardedVideo(location, 0);
			});
		}

		public static void showInterstitial(CBLocation location)
		{
			Debug.Log("Chartboost: interstitial at " + location);
		}
	}
}
