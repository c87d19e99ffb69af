// Stand-ins for the ad SDKs (AdColony, Leadbolt's AdController, Chartboost, AdMob, Unity Ads), which
// are not rebuilt here: they show no ad, and each call that loads or shows one writes one line through
// Debug.Log naming the network, the call and its id, zone or location.
using System.Linq;
using UnityEngine;

public enum ADCVideoZoneType
{
}

public static class AdColony
{
	static string[] zones = new string[0];

	public static void Configure(string appVersion, string appId, string[] zoneIds)
	{
		zones = zoneIds;
	}

	public static bool IsVideoAvailable(string zoneId)
	{
		return zones.Contains(zoneId);
	}

	public static void ShowVideoAd(string zoneId)
	{
		Debug.Log("AdColony ShowVideoAd " + zoneId);
	}
}

public static class AdController
{
	public const string TYPE_DISPLAY = "display", TYPE_AUDIO = "audio";
	static string section, type;

	public static void initAdWithSectionId(string sectionId, string adType)
	{
		section = sectionId;
		type = adType;
	}

	public static void loadAd()
	{
		Debug.Log("Leadbolt loadAd " + section + " " + type);
	}

	public static void loadAudioAd()
	{
		Debug.Log("Leadbolt loadAudioAd " + section + " " + type);
	}
}

public class AdmobAd
{
	static AdmobAd instance = new AdmobAd();

	public static AdmobAd Instance()
	{
		return instance;
	}

	public void LoadInterstitialAd(bool hidden)
	{
		Debug.Log("AdMob LoadInterstitialAd");
	}

	public void ShowBannerAd()
	{
		Debug.Log("AdMob ShowBannerAd");
	}

	public void HideBannerAd()
	{
		Debug.Log("AdMob HideBannerAd");
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation();

		public override string ToString()
		{
			return "Default";
		}
	}

	public static class Chartboost
	{
		public static void cacheInterstitial(CBLocation location)
		{
			Debug.Log("Chartboost cacheInterstitial " + location);
		}

		public static void showInterstitial(CBLocation location)
		{
			Debug.Log("Chartboost showInterstitial " + location);
		}
	}
}

namespace UnityEngine.Advertisements
{
	public class ShowOptions
	{
	}

	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string gameId, bool testMode)
		{
			initialized = true;
		}

		public static bool IsReady(string placementId)
		{
			return initialized;
		}

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("UnityAds Show " + placementId);
		}
	}
}
