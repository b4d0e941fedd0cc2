// Stand-in for the ad service (Chartboost, AdMob and Unity ads, and the store's rate page): it is not
// rebuilt; each call only logs what it would show.
using UnityEngine;

public static class TsAdsManager
{
	public static void ShowChartboost() => Debug.Log("ad: Chartboost interstitial");
	public static void ShowUnityAd() => Debug.Log("ad: Unity video ad");
	public static void InitializeAdmobInterstitial() => Debug.Log("ad: AdMob interstitial loaded");
	public static void ShowAdmobInterstitial() => Debug.Log("ad: AdMob interstitial");
	public static void RateUs() => Debug.Log("ad: store rate page");
}
