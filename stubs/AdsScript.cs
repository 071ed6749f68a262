// A plain stand-in for the ad service, not the service itself: it shows no ad, and each call only logs its own name.
using System.Runtime.CompilerServices;
using UnityEngine;

public static class AdsScript
{
	static void log([CallerMemberName] string name = null) => Debug.Log(name);
	public static void ShowTopLeftNativeAd() => log();
	public static void RemoveTopLeftNativeAd() => log();
	public static void ShowBottomRightNativeAd() => log();
	public static void RemoveBottomRightNativeAd() => log();
	public static void RemoveBothBottomNativeAds() => log();
	public static void ShowCenterNativeAd() => log();
	public static void RemoveCenterNativeAd() => log();
	public static void ShowAdOnLevelFail() => log();
	public static void ShowAdOnLevelCompleteOrPause() => log();
	public static void ShowAdmobInter() => log();
	public static void ShowStartApp() => log();
}
