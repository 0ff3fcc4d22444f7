using UnityEngine;
using Xunit;

public class RaceTests
{
	static CTutorialBaseOperation Tut { get { return CTutorialBaseOperation.instance; } }

	static GameObject Panel(string name)
	{
		Transform t = GamingScenceUIMgr.instance.transform.Find(name);
		return t == null ? null : t.gameObject;
	}

	static bool Shown(string path)
	{
		Transform t = GamingScenceUIMgr.instance.transform.Find(path);
		return t != null && t.gameObject.activeInHierarchy;
	}

	static void Tap(string name)
	{
		Assert.True(Program.Tap(name), name);
	}

	/// <summary>A new player, the saved mode given, at the start of level 1's race.</summary>
	static void Race(bool savedGravity)
	{
		World.Title();
		CFileData.bGravity = savedGravity;
		ChooseLevel.m_iLevelNum = 0;
		Application.LoadLevel("ShiftScence");
		Program.RunFor(1);
	}

	/// <summary>The race after the control select's OK, in that mode.</summary>
	static void Ok(bool gravity, bool tutorialDone)
	{
		Race(false);
		CFileData.bCompleteBaseOperationOfTutorial = tutorialDone;
		Tap(gravity ? "gravityIcon" : "manualIcon");
		Tap("ok");
	}

	/// <summary>A new player's race after the push chapter, the store opened with the HUD's store button.</summary>
	static void OpenStore()
	{
		Ok(false, false);
		Program.RunFor(3);
		Tap("push");
		Tap("store");
	}

	static void Step()
	{
		Tut.DisableCurUI();
		Tut.ActiveCurUI();
	}

	static void AssertRingAt(GameObject button)
	{
		Transform ring = Panel("TutorialUI").transform.Find("RingEffect/particleRing");
		Camera cam = Panel("TutorialUI").transform.Find("RingEffect/cameraTutorial").camera;
		Vector3 p = button.transform.position;
		Vector3 want = cam.ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z));
		want.z = 3;
		Assert.Equal(want, ring.position);
		Assert.True(ring.gameObject.activeInHierarchy);
	}

	/// <summary>The race opens on the control select, flagging the saved mode, before the race and without the HUD.</summary>
	[Fact]
	public void RaceStartsWithTheControlSelectFlaggingTheSavedMode()
	{
		foreach (bool gravity in new[] { false, true })
		{
			Race(gravity);
			Assert.True(Shown("ControlSelectUI"));
			Assert.Equal(gravity, Shown("ControlSelectUI/gravityFlag"));
			Assert.Equal(!gravity, Shown("ControlSelectUI/manualFlag"));
			Assert.NotEqual("", Panel("ControlSelectUI").transform.Find("textOK").guiText.text);
			Assert.False(Shown("TutorialUI"));
			Assert.NotNull(Tut);
			Assert.Null(UiPlayerGaming.instance);
			Assert.Equal(EuRaceState.raceBefore, GameLogic.m_euRaceState);
			World.NoErrors();
		}
	}

	/// <summary>Gravity and manual only flag the choice; OK saves it, makes the HUD for that mode and sets the race before its start.</summary>
	[Fact]
	public void GravityAndManualChooseTheModeAndOkSavesIt()
	{
		Race(false);
		Tap("gravityIcon");
		Assert.True(CFileData.bGravity);
		Assert.True(Shown("ControlSelectUI/gravityFlag"));
		Assert.False(Shown("ControlSelectUI/manualFlag"));
		Tap("manualIcon");
		Assert.False(CFileData.bGravity);
		Assert.False(Shown("ControlSelectUI/gravityFlag"));
		Assert.True(Shown("ControlSelectUI/manualFlag"));
		Tap("gravityIcon");
		Assert.Equal(0, PlayerPrefs.GetInt("bGravity", 0));
		GameLogic.m_euRaceState = EuRaceState.racePause;

		Tap("ok");

		Assert.Equal(1, PlayerPrefs.GetInt("bGravity", 0));
		Assert.False(Shown("ControlSelectUI"));
		Assert.True(CTPCamera.m_oInstance.bCompleteControlSelect);
		Assert.Same(UiPlayerGaming.instance, CPlayer.m_oInstance.oGamingUI);
		Assert.True(Shown("PlayerGamingUI/push"));
		Assert.False(Shown("PlayerGamingUI/left"));
		Assert.False(Shown("PlayerGamingUI/right"));
		Assert.Equal(EuRaceState.raceBefore, GameLogic.m_euRaceState);
		World.NoErrors();
	}

	/// <summary>While the base tutorial is not complete, the push chapter comes 4.1 s after OK, pausing the race, its ring at the push button; push does nothing before it and dismisses it, racing; store does nothing while paused.</summary>
	[Fact]
	public void OkStartsThePushChapter4Point1SecondsLaterAndPushDismissesIt()
	{
		Ok(false, false);
		Tap("push");
		Program.RunFor(1.5f);
		Assert.False(Shown("TutorialUI"));
		Assert.Equal(EuRaceState.raceBefore, GameLogic.m_euRaceState);

		Program.RunFor(0.3f);

		Assert.True(Shown("TutorialUI"));
		Assert.True(Shown("PushChapterUI"));
		Assert.Equal(EuRaceState.racePause, GameLogic.m_euRaceState);
		AssertRingAt(UiPlayerGaming.instance.objPush);
		Tap("store");
		Assert.Null(Panel("StoreInGamingUI"));

		Tap("push");

		Assert.False(Shown("PushChapterUI"));
		Assert.False(Shown("TutorialUI"));
		Assert.Equal(EuRaceState.racing, GameLogic.m_euRaceState);
		Assert.True(Tut.IsDealCurUI(EuCurActiveUI.enum_cur_active_ui_jump));
		World.NoErrors();
	}

	/// <summary>With the base tutorial complete, OK starts no chapter; manual mode shows the steering buttons.</summary>
	[Fact]
	public void OkWithTheTutorialCompleteStartsNoChapter()
	{
		Ok(false, true);
		Program.RunFor(5);
		Assert.Null(Panel("PushChapterUI"));
		Assert.False(Shown("TutorialUI"));
		Assert.Equal(EuRaceState.raceBefore, GameLogic.m_euRaceState);
		Assert.True(Shown("PlayerGamingUI/left"));
		Assert.True(Shown("PlayerGamingUI/right"));
		World.NoErrors();
	}

	/// <summary>Manual mode: push, jump three times, the manual rotate chapter with its ring at left, then the presentation 5 s later.</summary>
	[Fact]
	public void ChaptersGoPushJumpThreeTimesManualRotateThenPresentation()
	{
		Ok(false, false);
		Program.RunFor(3);
		Tut.DisableCurUI();
		Assert.False(Shown("PushChapterUI"));
		Assert.False(Shown("TutorialUI"));
		Assert.Equal(EuRaceState.racing, GameLogic.m_euRaceState);
		Assert.Equal(Time.time, GameLogic.fStartRacingTime);
		for (int i = 0; i < 3; i++)
		{
			Tut.ActiveCurUI();
			Assert.True(Shown("JumpChapterUI/JumpFlag"), "jump " + i);
			Assert.Equal(EuRaceState.racePause, GameLogic.m_euRaceState);
			Tut.DisableCurUI();
			Assert.False(Shown("JumpChapterUI"));
			Assert.Equal(EuRaceState.racing, GameLogic.m_euRaceState);
		}
		Tut.ActiveCurUI();
		Assert.True(Shown("RotateManualChapterUI"));
		Assert.Null(Panel("RotateGravityChapterUI"));
		AssertRingAt(UiPlayerGaming.instance.objLeft);
		Tut.DisableCurUI();
		Assert.False(Shown("RotateManualChapterUI"));

		Program.RunFor(4.9f);
		Assert.Null(Panel("GamePresentationUI"));
		Program.RunFor(0.2f);

		Assert.True(Shown("GamePresentationUI/blackBackground"));
		Assert.False(Shown("TutorialUI"));
		Assert.Equal(EuRaceState.racePause, GameLogic.m_euRaceState);
		World.NoErrors();
	}

	/// <summary>Gravity mode rotates without a ring; the presentation waits while the race is paused and comes 5 s after racing resumes.</summary>
	[Fact]
	public void GravityRotateHasNoRingAndPresentationWaitsForRacing()
	{
		Ok(true, false);
		Program.RunFor(3);
		for (int i = 0; i < 4; i++) Step();
		Assert.True(Shown("RotateGravityChapterUI"));
		Assert.Null(Panel("RotateManualChapterUI"));
		Assert.False(Shown("TutorialUI/RingEffect/particleRing"));
		Tut.DisableCurUI();
		Assert.False(Shown("RotateGravityChapterUI"));
		Tap("store");

		Program.RunFor(3.9f);
		Assert.Null(Panel("GamePresentationUI"));
		Tap("cancel");
		Program.RunFor(3);
		Assert.Null(Panel("GamePresentationUI"));
		Program.RunFor(0.8f);

		Assert.True(Shown("GamePresentationUI"));
		Assert.Equal(EuRaceState.racePause, GameLogic.m_euRaceState);
		World.NoErrors();
	}

	/// <summary>A tap anywhere on the presentation hides it and resumes the race.</summary>
	[Fact]
	public void TapAnywhereDismissesThePresentation()
	{
		Ok(false, false);
		Program.RunFor(3);
		for (int i = 0; i < 4; i++) Step();
		Tut.DisableCurUI();
		Program.RunFor(5.1f);
		Assert.True(Tut.bGamePresentation);

		Program.Press(30, 450);

		Assert.False(Shown("GamePresentationUI"));
		Assert.False(Tut.bGamePresentation);
		Assert.Equal(EuRaceState.racing, GameLogic.m_euRaceState);
		Assert.True(Shown("PlayerGamingUI/push"));
		World.NoErrors();
	}

	/// <summary>A tool opens the confirmation, which blocks the store until its OK spends the coins and adds the tool.</summary>
	[Fact]
	public void StoreBuysAToolThroughTheConfirmation()
	{
		OpenStore();
		Assert.Equal(EuRaceState.racePause, GameLogic.m_euRaceState);
		Tap("toolAddSpeed");
		Assert.True(Shown("BuyToolConfirmUI"));
		Assert.Equal("750", Panel("BuyToolConfirmUI").GetComponent<BuyToolConfirmUI>().textReward.text);
		Tap("cancel");
		Assert.True(Shown("StoreInGamingUI"));

		Tap("OK");

		Assert.Equal(1250, CFileData.coinCount);
		Assert.Equal(1, PlayerPrefs.GetInt("iToolAddSpeedCount", 0));
		Assert.EndsWith(": 1", Panel("StoreInGamingUI").GetComponent<StoreInGamingUI>().textOfAddSpeedCount.text);
		Assert.False(Shown("BuyToolConfirmUI"));
		Assert.False(RewardConfirmUI.bWaitClaimReward);
		Assert.True(Shown("StoreInGamingUI"));
		Assert.Equal(EuRaceState.racePause, GameLogic.m_euRaceState);
		World.NoErrors();
	}

	/// <summary>One coin short shows the tip for 2 s and no confirmation; the exact price opens it.</summary>
	[Fact]
	public void CoinsShortShowTheTipAndTheExactPriceBuys()
	{
		OpenStore();
		CFileData.SetCoinCount(749 - CFileData.coinCount);
		GUIText tip = Panel("StoreInGamingUI").GetComponent<StoreInGamingUI>().textCoinLessTip;

		Tap("toolAddSpeed");

		Assert.NotEqual("", tip.text);
		Assert.Null(Panel("BuyToolConfirmUI"));
		Assert.False(RewardConfirmUI.bWaitClaimReward);
		Program.RunFor(0.9f);
		Assert.Equal("", tip.text);
		Assert.Equal(749, CFileData.coinCount);

		CFileData.SetCoinCount(1);
		Tap("toolAddSpeed");
		Assert.True(Shown("BuyToolConfirmUI"));
		Assert.Equal("", tip.text);
		World.NoErrors();
	}

	/// <summary>The HUD's store opens the store, pausing the race; cancel, or the back key, hides it and resumes the race with the game music; the store is kept for the next opening.</summary>
	[Fact]
	public void CancelResumesTheRaceWithTheGameMusic()
	{
		OpenStore();
		GameObject store = Panel("StoreInGamingUI");
		AudioSource music = CGameScenceAudio.m_oInstance.GetComponent<AudioSource>();
		music.Stop();
		float t = Time.time;

		Tap("cancel");

		Assert.False(store.activeInHierarchy);
		Assert.Equal(EuRaceState.racing, GameLogic.m_euRaceState);
		Assert.InRange(GameLogic.fStartRacingTime, t, t + 0.1f);
		Assert.True(music.isPlaying);
		Assert.Equal(EuAudioType.enum_type_background_game.ToString(), music.clip.name);

		Tap("store");
		Assert.Same(store, Panel("StoreInGamingUI"));
		Assert.True(store.activeInHierarchy);
		Program.Escape();
		Assert.False(store.activeInHierarchy);
		Assert.Equal(EuRaceState.racing, GameLogic.m_euRaceState);
		World.NoErrors();
	}
}
