using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests
{
	static void Frame(float x, float y, bool down)
	{
		Input.SetPointer(x, y, down);
		Program.RunFor(0);
	}

	/// <summary>Start records the title camera for the way back and shows the stable's MainUI.</summary>
	[Fact]
	public void StartEntersTheStableRecordingTheTitleCamera()
	{
		World.Title();
		SaveCamearOriData.vtCameraOriPos = Vector3.zero;

		Assert.True(Program.Tap("start"));

		Assert.Equal(-20f, SaveCamearOriData.vtCameraOriPos.z, 3);
		Assert.Equal(3f, SaveCamearOriData.vtCameraOriPos.y, 3);
		Assert.Equal(5f, SaveCamearOriData.vtCamearOriEulerAngle.x, 3);
		Assert.NotNull(GameObject.Find("MainUI"));
		Assert.Null(GameObject.Find("TitleUI"));
		// UiMain placed the stable camera because the title asked it to.
		Assert.False(UiMain.bResetDataOfCameraAndDoor);
		Assert.Equal(20f, Camera.mainCamera.fieldOfView);
		World.NoErrors();
	}

	/// <summary>A shift locks input behind the black background, drops a second shift asked meanwhile and unlocks after.</summary>
	[Fact]
	public void ScreenShiftLocksInputDropsASecondShiftAndUnlocksAfter()
	{
		World.Title();
		Frame(400, 216, true);
		Frame(400, 216, false);
		Assert.True(ShiftUiWithBackground.g_bLockUI);
		Assert.NotNull(GameObject.Find("BlackgroundUI"));

		Frame(680, 72, true);
		Frame(680, 72, false);
		Program.RunFor(0.46f);
		Assert.Null(UiCenter.instance);
		Assert.NotNull(GameObject.Find("MainUI"));
		Assert.True(ShiftUiWithBackground.g_bLockUI);

		// The stable's back key asks for the shift to the title before the first has ended.
		CFileData.bShowDailyBonus = false;
		Input.SetKey(KeyCode.Escape, true);
		Program.RunFor(0);
		Input.SetKey(KeyCode.Escape, false);
		Program.RunFor(1);
		Assert.True(CFileData.bShowDailyBonus);

		Assert.False(ShiftUiWithBackground.g_bLockUI);
		Assert.True(ShiftUiWithBackground.g_bEnableShift);
		Assert.Null(GameObject.Find("BlackgroundUI"));
		Assert.NotNull(GameObject.Find("MainUI"));
		Assert.Null(GameObject.Find("TitleUI"));
		World.NoErrors();
	}

	/// <summary>Today's reward is claimed once, a second tap gives nothing, and a new start remembers the claim.</summary>
	[Fact]
	public void DailyLoginClaimsOnceADayAndANewStartRemembersIt()
	{
		World.Title();
		Assert.Equal(Platform.IsConnectNetwork(), GameObject.Find("DailyBonusConnectInternet") != null);
		Assert.True(Program.Tap("dailylogin"));
		Assert.True(UIFirstPage.instance.bDisplayChildUI);
		Assert.Equal(1, UIFirstPage.instance.signTimes);

		Assert.True(Program.Tap("claim"));
		Assert.Equal(2500, CFileData.coinCount);
		Assert.False(UIFirstPage.instance.bToClaim);
		Assert.Equal(CFileData.Today(), PlayerPrefs.GetString("strLastSignDate", ""));
		Program.Press(80, 134);
		Assert.Equal(2500, CFileData.coinCount);

		Assert.True(Program.Tap("cancel"));
		Assert.Null(GameObject.Find("DailyLoginUI"));
		Assert.False(UIFirstPage.instance.bDisplayChildUI);
		Assert.Null(GameObject.Find("DailyBonusConnectInternet"));

		World.Restart();
		Assert.False(UIFirstPage.instance.bToClaim);
		Assert.Null(GameObject.Find("DailyBonusConnectInternet"));
		Program.Tap("dailylogin");
		Assert.Equal("DailyClaimDisable", GameObject.Find("DailyLoginUI/days/LoginDayItemUI/claim").guiTexture.texture.name);
		Assert.False(Program.Tap("claim"));
		Program.Press(80, 134);
		Assert.Equal(2500, CFileData.coinCount);
		World.NoErrors();
	}

	/// <summary>A claim yesterday continues the run (after day 5 it starts again), an older one starts at day 1; the claim pays that day.</summary>
	[Theory]
	[InlineData(-1, 2, 3)]
	[InlineData(-1, 5, 1)]
	[InlineData(-2, 3, 1)]
	public void SignTimesCountsConsecutiveDaysFromTheSavedRecord(int dayOffset, int lastTimes, int expected)
	{
		World.Empty();
		PlayerPrefs.SetString("strLastSignDate", CFileData.Today(dayOffset));
		PlayerPrefs.SetInt("iLastSignTimes", lastTimes);
		CFileData.Load();
		Program.Start();
		Assert.Equal(expected, UIFirstPage.instance.signTimes);
		Assert.True(UIFirstPage.instance.bToClaim);

		Program.Tap("dailylogin");
		Assert.True(Program.Tap("claim"));
		Assert.Equal(2000 + new[] { 500, 750, 1000, 1250, 1500 }[expected - 1], CFileData.coinCount);
		Assert.Equal(expected, PlayerPrefs.GetInt("iLastSignTimes", 0));
		World.NoErrors();
	}

	/// <summary>Escape during start's shift opens no exit dialog; on the title it opens it; no and Escape close it and give the title its input back; yes quits.</summary>
	[Fact]
	public void ExitDialogYesQuitsNoAndEscapeClose()
	{
		World.Title();
		Frame(400, 216, true);
		Frame(400, 216, false);
		Program.Escape();
		Assert.Null(UIExit.instance);
		Assert.NotNull(GameObject.Find("MainUI"));
		Program.Escape();
		Program.RunFor(1);
		Assert.NotNull(GameObject.Find("TitleUI"));

		Program.Escape();
		Assert.NotNull(UIExit.instance);
		Assert.True(UIFirstPage.instance.bDisplayChildUI);
		Assert.True(Program.Tap("no"));
		Assert.Null(UIExit.instance);
		Assert.False(UIFirstPage.instance.bDisplayChildUI);

		Program.Escape();
		Program.Escape();
		Assert.Null(UIExit.instance);
		Assert.False(UIFirstPage.instance.bDisplayChildUI);

		Program.Escape();
		int quits = 0;
		Action onQuit = () => quits++;
		Application.quitting += onQuit;
		try
		{
			Assert.True(Program.Tap("yes"));
		}
		finally
		{
			Application.quitting -= onQuit;
		}
		Assert.NotEqual(0, quits);
		World.NoErrors();
	}

	/// <summary>Cancel saves gravity, sound, music and sensitivity; a new start applies and shows them.</summary>
	[Fact]
	public void SettingsAreSavedByCancelAndShownAfterANewStart()
	{
		World.Title();
		Assert.True(Program.Tap("gameset"));
		Assert.True(UIFirstPage.instance.bDisplayChildUI);
		Program.Tap("gravity");
		Program.Tap("sound");
		Program.Tap("music");
		Program.Press(340, 201);
		Assert.True(Program.Tap("cancel"));
		Assert.Null(UiCenter.instance);
		Assert.False(UIFirstPage.instance.bDisplayChildUI);

		World.Restart();
		Assert.True(CFileData.bGravity);
		Assert.False(CFileData.bSound);
		Assert.False(CFileData.bMusic);
		Assert.Equal(50f / 300, CFileData.sens_width, 3);
		Assert.DoesNotContain(CUIScenceAudio.instance.GetComponentsInChildren<AudioSource>(), a => a.isPlaying);

		Program.Tap("gameset");
		UiCenter c = UiCenter.instance;
		Assert.Equal("GravitySelect", c.transform.Find("centerOp/gravity").guiTexture.texture.name);
		Assert.Equal("ManualNoSelect", c.transform.Find("centerOp/manual").guiTexture.texture.name);
		Assert.False(c.objSoundFlag.active);
		Assert.False(c.objMusicFlag.active);
		Assert.Equal(50f, c.objSensitiveBar.guiTexture.pixelInset.width, 2);
		Assert.Equal(340f / 800, c.objSensitive.transform.position.x, 3);
		World.NoErrors();
	}

	/// <summary>The music button stops and starts the menu's looping music at once.</summary>
	[Fact]
	public void MusicButtonStopsAndStartsTheUIMusic()
	{
		World.Title();
		AudioSource music = CUIScenceAudio.instance.GetComponentsInChildren<AudioSource>().First(a => a.loop);
		Assert.True(music.isPlaying);
		Program.Tap("gameset");
		Program.Tap("music");
		Assert.False(music.isPlaying);
		Assert.False(UiCenter.instance.objMusicFlag.active);
		Program.Tap("music");
		Assert.True(music.isPlaying);
		Assert.True(UiCenter.instance.objMusicFlag.active);
		World.NoErrors();
	}
}
