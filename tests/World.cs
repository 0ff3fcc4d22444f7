using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Puts the game back to a new player's first start, on a save file of the test's own.
/// </summary>
public static class World
{
	/// <summary>An empty scene and a new save; the flags that outlive a scene at rest.</summary>
	public static void Empty()
	{
		PlayerLoop.ClearScene();
		PlayerLoop.errors.Clear();
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "horse-test-" + Guid.NewGuid().ToString("N") + ".json");
		CFileData.Load();
		ShiftUiWithBackground.g_bEnableShift = true;
		ShiftUiWithBackground.g_bLockUI = false;
		RewardConfirmUI.bWaitClaimReward = false;
		UIFirstPage.bWaitLoadEnd = false;
		UiTitleAnimation.bPlayShowAnimation = true;
		ShiftHorseOp.Instance = null;
		ShiftHorseOp.bInitRealityId = false;
		Platform.g_bAdIsReady = true;
		DynamicLoadUI.bShowVideoADUI = false;
		DynamicLoadUI.bShowOffertimeUI = false;
		DynamicLoadUI.iCurPageLevelUI = 0;
		UiOfferTime.bCancel = false;
		UiOfferTime.bFromShopUI = false;
	}

	/// <summary>A new game at its title screen, started as the start starts it.</summary>
	public static void Title()
	{
		Empty();
		Program.Start();
	}

	/// <summary>The game started again on the same save, as a player starts it the next time.</summary>
	public static void Restart()
	{
		NoErrors();
		string path = PlayerPrefs.path;
		Empty();
		PlayerPrefs.path = path;
		CFileData.Load();
		Program.Start();
	}

	/// <summary>Fails on any exception that a script threw while the test ran.</summary>
	public static void NoErrors()
	{
		Assert.Empty(PlayerLoop.errors);
	}
}
