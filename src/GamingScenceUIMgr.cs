/*
 * Keeps one reference per race-scene panel and passes it through CommonLoadUI's ActivePanel and
 * InactivePanel, so each prefab is instantiated once and reused. Other scripts reach the panels
 * through the static instance, as the HUD does to check whether the push chapter shows.
 */
using UnityEngine;

/// <summary>
/// The race scene's UI: the tutorial UI that holds CTutorialBaseOperation, each tutorial chapter,
/// the in-race store and the popups. Panels load on first use and are hidden, not destroyed, while
/// the race runs.
/// </summary>
public class GamingScenceUIMgr : CommonLoadUI
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy only while it still points here, so destroying an
	/// older manager does not undo a newer one's Awake.
	/// </summary>
	public static GamingScenceUIMgr instance;
	/// <summary>
	/// Each field stays null until its Active method first runs; the Inactive methods do nothing
	/// while it is null.
	/// </summary>
	public GameObject objTutorialUI = null;
	public GameObject objPushChapterUI = null;
	public GameObject objRotateManualChapterUI = null;
	public GameObject objRotateGravityChapterUI = null;
	public GameObject objJumpChapterUI = null;
	public GameObject objControlSelectChapterUI = null;
	public GameObject objGamePresentationChapterUI = null;
	public GameObject objUseAddSpeedToolChapterUI = null;
	public GameObject objStoreInGamingUI = null;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	public void ActiveTutorialUI()
	{
		objTutorialUI = ActivePanel(objTutorialUI, "TutorialUI");
	}

	public void InactiveTutorialUI()
	{
		InactivePanel(objTutorialUI);
	}

	public void ActivePushChapterUI()
	{
		objPushChapterUI = ActivePanel(objPushChapterUI, "PushChapterUI");
	}

	public void InactivePushChapterUI()
	{
		InactivePanel(objPushChapterUI);
	}

	public void ActiveRotateManualChapterUI()
	{
		objRotateManualChapterUI = ActivePanel(objRotateManualChapterUI, "RotateManualChapterUI");
	}

	public void InactiveRotateManualChapterUI()
	{
		InactivePanel(objRotateManualChapterUI);
	}

	public void ActiveRotateGravityChapterUI()
	{
		objRotateGravityChapterUI = ActivePanel(objRotateGravityChapterUI, "RotateGravityChapterUI");
	}

	public void InactiveRotateGravityChapterUI()
	{
		InactivePanel(objRotateGravityChapterUI);
	}

	public void ActiveJumpChapterUI()
	{
		objJumpChapterUI = ActivePanel(objJumpChapterUI, "JumpChapterUI");
	}

	public void InactiveJumpChapterUI()
	{
		InactivePanel(objJumpChapterUI);
	}

	public void ActiveControlSelectChapterUI()
	{
		// This chapter loads the ControlSelectUI prefab, whose name differs from the method's.
		objControlSelectChapterUI = ActivePanel(objControlSelectChapterUI, "ControlSelectUI");
	}

	public void InactiveControlSelectChapterUI()
	{
		InactivePanel(objControlSelectChapterUI);
	}

	public void ActiveGamePresentationChapterUI()
	{
		objGamePresentationChapterUI = ActivePanel(objGamePresentationChapterUI, "GamePresentationUI");
	}

	public void ActiveUseAddSpeedToolChapterUI()
	{
		objUseAddSpeedToolChapterUI = ActivePanel(objUseAddSpeedToolChapterUI, "UseAddSpeedToolChapterUI");
	}

	public void InactiveUseAddSpeedToolChapterUI()
	{
		InactivePanel(objUseAddSpeedToolChapterUI);
	}

	/// <summary>
	/// The store pauses the race; its cancel resumes it.
	/// </summary>
	public void ActiveStoreInGamingUI()
	{
		// The race is paused before the panel loads; InactiveStoreInGamingUI only hides the panel
		// and leaves the race state as set here.
		GameLogic.m_euRaceState = EuRaceState.racePause;
		objStoreInGamingUI = ActivePanel(objStoreInGamingUI, "StoreInGamingUI");
	}

	public void InactiveStoreInGamingUI()
	{
		InactivePanel(objStoreInGamingUI);
	}
}
