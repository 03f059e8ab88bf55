// Stand-in for the ConsoliAds ad SDK, its utility wrapper and the analytics service: they print
// what they are asked. Ads stop once removed; a rewarded video is loaded unless the host or a test
// says none is.
using System;
using UnityEngine;

public class ConsoliAds
{
	public static ConsoliAds Instance = new ConsoliAds();
	public static event Action onRewardedVideoAdShownEvent;
	public static event Action onRewardedVideoAdCompletedEvent;
	public bool rewardedVideoLoaded = true;

	public bool IsRewardedVideoAvailable(int placement) => rewardedVideoLoaded;
	public string MoreFunURL() => "https://play.google.com/store/apps/developer?id=ExampleDev";

	internal static void PlayRewardedVideo()
	{
		onRewardedVideoAdShownEvent?.Invoke();
		onRewardedVideoAdCompletedEvent?.Invoke();
	}
}

public static class ConsoliGSSUtills
{
	static bool AdsRemoved => PlayerPrefs.GetInt("RemoveAds", 0) == 1;

	static void Ad(string what)
	{
		if (!AdsRemoved) Debug.Log("[ads] " + what);
	}

	public static void showBanner() => Ad("banner");
	public static void showAd(int placement) => Ad("interstitial " + placement);
	public static void showExitAd() => Ad("exit ad");
	public static void removeAds() => PlayerPrefs.SetInt("RemoveAds", 1);
	public static void openRateApp() => Debug.Log("[store] rate page");
	public static void sendFeedbackEmail() => Debug.Log("[mail] feedback");

	public static void showRewardedVideo()
	{
		Debug.Log("[ads] rewarded video");
		ConsoliAds.PlayRewardedVideo();
	}
}

public static class CustomAnalytics
{
	public static void logDesignEvent(string name) => Debug.Log("[analytics] " + name);
	public static void logLevelStarted(string name, string level) => Debug.Log("[analytics] level started " + level);
	public static void logLevelCompleted(string name, string score, string level) => Debug.Log("[analytics] level completed " + level);
	public static void logLevelFailed(string name, string level) => Debug.Log("[analytics] level failed " + level);
}
