// Ad and analytics stand-in for TTCommon and TabTale's PSDK: events and ads are printed, a
// rewarded video counts as watched and says so to onRewardedVideoWatched, and an ad is always ready.
using System;

public class TTCommon
{
	public static TTCommon Instance = new TTCommon();
	public static event Action onRewardedVideoWatched;

	public static void LogEvent(string eventName, bool timed, params string[] parameters)
	{
		Console.WriteLine("Event: " + eventName + " " + string.Join(" ", parameters));
	}

	public void ShowInterstitial(string location) { Console.WriteLine("Ad: interstitial at " + location); }
	public void HideBannerAds() { Console.WriteLine("Ad: banners hidden"); }

	public void ShowRewardedVideo()
	{
		Console.WriteLine("Ad: rewarded video watched");
		if (onRewardedVideoWatched != null) onRewardedVideoWatched();
	}
}

namespace TabTale.Plugins.PSDK
{
	public interface IPsdkRewardedAds
	{
		bool IsAdReady();
	}

	public class PSDKMgr : IPsdkRewardedAds
	{
		public static PSDKMgr Instance = new PSDKMgr();
		public IPsdkRewardedAds GetRewardedAdsService() { return this; }
		public bool IsAdReady() { return true; }
	}
}
