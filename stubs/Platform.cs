// Stands in for the phone platform SDK (ads, analytics, more-games page, daily reminder). Nothing is
// shown: each call is logged. No interstitial shows. The SDK holds a loaded video ad and loads the
// next at once after each, so one is always ready unless a test clears g_bAdIsReady; a played ad
// ends watched and the SDK's callback shows the video reward. The network state is asked of the
// machine.
using System.Net.NetworkInformation;
using UnityEngine;

public enum FeatureViewPosType
{
	LEFT,
}

public static class Platform
{
	/// <summary>A video ad is loaded and can be played.</summary>
	public static bool g_bAdIsReady = true;
	/// <summary>The SDK offers video ads on this phone, so the screens keep their video button.</summary>
	public static bool g_bShowVideoBtn = true;
	/// <summary>The phone's daily reminder to play is switched on.</summary>
	public static bool g_bDailyNotification = true;
	static bool s_bFullScreenSmallShowing = false;

	public static void showFeatureView(FeatureViewPosType pos)
	{
		Debug.Log("platform: banner shown at " + pos);
	}

	public static void hideFeatureView()
	{
		Debug.Log("platform: banner hidden");
	}

	public static bool isFullScreenSmallShowing()
	{
		return s_bFullScreenSmallShowing;
	}

	public static bool willShowFullScreenSamll()
	{
		return s_bFullScreenSmallShowing;
	}

	public static void hideFullScreenSmall()
	{
		s_bFullScreenSmallShowing = false;
		Debug.Log("platform: interstitial hidden");
	}

	public static bool IsConnectNetwork()
	{
		return NetworkInterface.GetIsNetworkAvailable();
	}

	public static void showMoreGames()
	{
		Debug.Log("platform: more games page opened");
	}

	public static void setDailyBonusDay()
	{
		Debug.Log("analytics: daily bonus claimed");
	}

	public static void flurryEvent_BuyTool(int tool)
	{
		Debug.Log("analytics: tool " + tool + " bought");
	}

	public static void flurryEvent_CloseNotification()
	{
		Debug.Log("analytics: notification closed");
	}

	public static void setDailyNotification(bool bOn)
	{
		g_bDailyNotification = bOn;
		Debug.Log("platform: daily reminder " + (bOn ? "on" : "off"));
	}

	public static bool IsShowVideoBtn()
	{
		return g_bShowVideoBtn;
	}

	/// <summary>
	/// Plays the ready ad; it ends watched, the next ad is loaded at once (g_bAdIsReady stays set),
	/// and the SDK's callback shows the video reward.
	/// </summary>
	public static void PlayAd()
	{
		if (!g_bAdIsReady)
		{
			return;
		}
		Debug.Log("platform: video ad watched, the next one loaded");
		DynamicLoadUI.instance.ActiveVideoRewardUI();
	}
}
