using UnityEngine;

/// <summary>
/// Title screen: start enters the stable, and the daily login, settings and more-games buttons
/// and the back key open their pages. While a child popup shows, bDisplayChildUI holds this
/// screen's input; the popup clears it when it closes.
/// </summary>
public class UIFirstPage : UI_Logic
{
	public static UIFirstPage instance;
	/// <summary>
	/// True while the title's show animation plays; the title and the daily login wait for it.
	/// </summary>
	public static bool bWaitLoadEnd = false;
	/// <summary>
	/// Set when the player comes back from the stable, so the sign-in state is read again.
	/// </summary>
	public static bool bRefresh = false;

	private CAudio m_oAudio;
	public GameObject objTitleOp;

	/// <summary>
	/// Consecutive days of sign-in, today included, from 1 to DailyLoginUI.TOTAL_SIGN_TIMES.
	/// </summary>
	public int signTimes = 1;
	private bool m_bToClaim = false;

	/// <summary>
	/// Whether today's daily-login reward is still to claim. Clearing it records today's claim.
	/// </summary>
	public bool bToClaim
	{
		get { return m_bToClaim; }
		set
		{
			if (m_bToClaim && !value)
			{
				CFileData.SaveSignIn(signTimes);
			}
			m_bToClaim = value;
		}
	}

	void Awake()
	{
		instance = this;
		RefreshSignData();
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	void Start()
	{
		m_oAudio = CUIScenceAudio.instance;
		Init();
		SetNotification();
		ShowOrHideNetworkFlag();
	}

	/// <summary>
	/// A claim yesterday continues the run of days, after the last day it starts again at day 1;
	/// any other gap starts at day 1.
	/// </summary>
	void RefreshSignData()
	{
		if (CFileData.strLastSignDate == CFileData.Today())
		{
			signTimes = CFileData.iLastSignTimes;
			m_bToClaim = false;
		}
		else
		{
			if (CFileData.strLastSignDate == CFileData.Today(-1))
			{
				signTimes = CFileData.iLastSignTimes % DailyLoginUI.TOTAL_SIGN_TIMES + 1;
			}
			else
			{
				signTimes = 1;
			}
			m_bToClaim = true;
		}
	}

	void Update()
	{
		if (bRefresh)
		{
			RefreshSignData();
			bRefresh = false;
		}
		if (CFileData.bShowDailyBonus)
		{
			ShowOrHideNetworkFlag();
			CFileData.bShowDailyBonus = false;
		}
		if (bDisplayChildUI || bWaitLoadEnd || ShiftUiWithBackground.g_bLockUI)
		{
			return;
		}
		if (InputAndroidEscape())
		{
			bDisplayChildUI = true;
			DynamicLoadUI.instance.ActiveExitUI();
		}
	}

	/// <summary>
	/// The daily-bonus badge shows while today's reward waits and the network is up; without a
	/// network the not-connected flag shows instead.
	/// </summary>
	public void ShowOrHideNetworkFlag()
	{
		if (Platform.IsConnectNetwork())
		{
			DynamicLoadUI.instance.InactiveDailyBonusNotConnectInternetAwakeUI();
			if (bToClaim)
			{
				DynamicLoadUI.instance.ActiveDailyBonusAwakeUI();
			}
			else
			{
				DynamicLoadUI.instance.InactiveDailyBonusAwakeUI();
			}
		}
		else
		{
			DynamicLoadUI.instance.InactiveDailyBonusAwakeUI();
			DynamicLoadUI.instance.ActiveDailyBonusNotConnectInternetAwakeUI();
		}
	}

	/// <summary>
	/// Switches the phone's daily reminder as the settings say.
	/// </summary>
	public void SetNotification()
	{
		Platform.setDailyNotification(CFileData.bNotify);
	}

	public override void findTransform()
	{
		foreach (Transform child in objTitleOp.transform)
		{
			ClickButton clickBtn = child.gameObject.AddComponent<ClickButton>();
			switch (child.name)
			{
				case "moregames":	clickBtn.m_iSign = UI_Sign.FIRST_UI_MOREGAMES;	break;
				case "dailylogin":	clickBtn.m_iSign = UI_Sign.FIRST_UI_DAILYLOGIN;	break;
				case "start":		clickBtn.m_iSign = UI_Sign.FIRST_UI_START;		break;
				case "gameset":		clickBtn.m_iSign = UI_Sign.FIRST_UI_GAMESET;	break;
			}
			commonClickBtnDelegateSet(clickBtn);
		}
	}

	public override bool commonTouchButton(BaseButton baseObj)
	{
		return !(bDisplayChildUI || bWaitLoadEnd || ShiftUiWithBackground.g_bLockUI);
	}

	public override void commonClickButton(BaseButton baseObj)
	{
		m_oAudio.PlaySound(EuAudioType.enum_type_btn_stone);
		switch (baseObj.m_iSign)
		{
			case UI_Sign.FIRST_UI_MOREGAMES:
				Platform.showMoreGames();
				break;
			case UI_Sign.FIRST_UI_DAILYLOGIN:
				bDisplayChildUI = true;
				DynamicLoadUI.instance.ActiveDailyLoginUI();
				break;
			case UI_Sign.FIRST_UI_START:
				ShiftUI("EnterStable");
				break;
			case UI_Sign.FIRST_UI_GAMESET:
				bDisplayChildUI = true;
				DynamicLoadUI.instance.ActiveCenterUI();
				break;
		}
	}

	public override void commonLeaveButton(BaseButton baseObj)
	{
	}

	/// <summary>
	/// Records the title camera for the way back, asks the stable to place its camera and door,
	/// and shows the stable.
	/// </summary>
	void EnterStable()
	{
		SaveCamearOriData.vtCameraOriPos = Camera.mainCamera.transform.position;
		SaveCamearOriData.vtCamearOriEulerAngle = Camera.mainCamera.transform.eulerAngles;
		UiMain.bResetDataOfCameraAndDoor = true;
		DynamicLoadUI.instance.InactiveTitleUI();
		DynamicLoadUI.instance.InactiveDailyBonusAwakeUI();
		DynamicLoadUI.instance.InactiveDailyBonusNotConnectInternetAwakeUI();
		DynamicLoadUI.instance.ActiveMainUI();
	}

	/// <summary>
	/// Same shift rule as the other screens: the named method runs after 0.5 s behind the
	/// background, and later requests are dropped until the shift ends.
	/// </summary>
	void ShiftUI(string strFunctionName)
	{
		if (ShiftUiWithBackground.g_bEnableShift)
		{
			ShiftUiWithBackground.fStartTime = Time.time;
			ShiftUiWithBackground.g_bLockUI = true;
			DynamicLoadUI.instance.ActiveBlackgroundUI();
			Invoke(strFunctionName, 0.5f);
			ShiftUiWithBackground.g_bEnableShift = false;
		}
	}
}
