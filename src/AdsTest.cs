/*
 * Static helpers that set up and trigger ads from several networks using the IDs held in the
 * static fields below. Toggle_ads alternates between an AdMob interstitial and a Leadbolt
 * interstitial by level parity on Android, and keeps two PlayerPrefs flags so that neither network
 * repeats until the other has run. ResetToggles clears both flags. The two coroutines poll each
 * frame until the network reports an ad ready, then show it, so they must be started with
 * StartCoroutine. The Initialize methods configure the networks those coroutines wait on.
 */
using System.Collections;

public class AdsTest
{
	public static string UnityAdsId = "YOUR_UNITY_ADS_GAME_ID";

	public static string LeadboltIntertestialID = "YOUR_LEADBOLT_INTERSTITIAL_SECTION_ID";

	public static string LeatboltAudioAd = "YOUR_LEADBOLT_AUDIO_SECTION_ID";

	public static string LeatboltAlertID = string.Empty;

	public static string AppID = "YOUR_ADCOLONY_APP_ID";

	public static string Appversion = "1.0";

	public static string ZoneID = "YOUR_ADCOLONY_ZONE_ID";

	private void Start()
	{
	}

	public static void ShowAlertAd()
	{
		AdController.initAdWithSectionId(LeatboltAlertID, AdController.TYPE_DISPLAY);
		AdController.loadAd();
	}

	public static void InitializeChartboost()
	{
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
	}

	public static void ShowChatboost()
	{
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
	}

	public static void InitializeAdsColony()
	{
		AdColony.Configure(Appversion, AppID, new string[] { ZoneID });
	}

	public static void InitializeUnityAds(bool testmode)
	{
		UnityEngine.Advertisements.Advertisement.Initialize(UnityAdsId, testmode);
	}

	public static void ResetToggles()
	{
		UnityEngine.PlayerPrefs.SetInt("togle_Leatbolt", 0);
		UnityEngine.PlayerPrefs.SetInt("togle_Admob", 0);
	}

	/// <summary>
	/// For example, level 4 with togle_Admob at 0 loads AdMob and sets the AdMob flag to 1 and the
	/// Leadbolt flag to 0. Level 6 then does nothing. Level 5 then shows Leadbolt and clears the
	/// AdMob flag again.
	/// </summary>
	public static void Toggle_ads(int levelnumber)
	{
		if (UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android)
		{
			if (levelnumber % 2 == 0)
			{
				if (UnityEngine.PlayerPrefs.GetInt("togle_Admob") == 0)
				{
					AdmobAd.Instance().LoadInterstitialAd(false);
					UnityEngine.PlayerPrefs.SetInt("togle_Admob", 1);
					UnityEngine.PlayerPrefs.SetInt("togle_Leatbolt", 0);
					UnityEngine.Debug.Log("Admob Called");
				}
			}
			else if (UnityEngine.PlayerPrefs.GetInt("togle_Leatbolt") == 0)
			{
				ShowLeadboltIntertestial();
				UnityEngine.PlayerPrefs.SetInt("togle_Leatbolt", 1);
				UnityEngine.PlayerPrefs.SetInt("togle_Admob", 0);
				UnityEngine.Debug.Log("LeatBolt Called");
			}
		}
	}

	public static void ShowLeadboltIntertestial()
	{
		AdController.initAdWithSectionId(LeadboltIntertestialID, AdController.TYPE_DISPLAY);
		AdController.loadAd();
	}

	public static void ShowLeadboltAudioAD()
	{
		AdController.initAdWithSectionId(LeatboltAudioAd, AdController.TYPE_AUDIO);
		AdController.loadAudioAd();
	}

	public static IEnumerator displayunityads()
	{
		// Waits one frame per check with no timeout, so the coroutine runs until an ad becomes
		// ready.
		while (!UnityEngine.Advertisements.Advertisement.IsReady(null))
		{
			yield return null;
		}
		UnityEngine.Advertisements.Advertisement.Show(null, null);
	}

	public static IEnumerator DisplayColonyAds()
	{
		while (!AdColony.IsVideoAvailable(ZoneID))
		{
			yield return null;
		}
		AdColony.ShowVideoAd(ZoneID);
	}
}
