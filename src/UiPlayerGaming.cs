using UnityEngine;

/// <summary>
/// The race HUD. The left and right buttons steer in manual control and hide under gravity control;
/// bRefreshControl asks the HUD to show the saved control mode. Push dismisses the tutorial's push
/// chapter; store opens the in-race store while racing.
/// </summary>
public class UiPlayerGaming : UI_Logic
{
	public static UiPlayerGaming instance;
	public static bool bRefreshControl = false;
	public GameObject objPush;
	public GameObject objLeft;
	public GameObject objRight;
	public GameObject objAddSpeed;

	ClickButton clickbtnPush;
	ClickButton clickbtnStore;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		Init();
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	void Update()
	{
		if (bRefreshControl)
		{
			objLeft.active = !CFileData.bGravity;
			objRight.active = !CFileData.bGravity;
			bRefreshControl = false;
		}
	}

	public override void findTransform()
	{
		clickbtnPush = objPush.AddComponent<ClickButton>();
		clickbtnPush.m_iSign = UI_Sign.PLAY_GAME_UI_PUSH;
		commonClickBtnDelegateSet(clickbtnPush);

		clickbtnStore = transform.FindChild("store").gameObject.AddComponent<ClickButton>();
		clickbtnStore.m_iSign = UI_Sign.PLAY_GAME_UI_STORE;
		commonClickBtnDelegateSet(clickbtnStore);
	}

	public override bool commonTouchButton(BaseButton baseObj)
	{
		return true;
	}

	public override void commonClickButton(BaseButton baseObj)
	{
		switch (baseObj.m_iSign)
		{
			case UI_Sign.PLAY_GAME_UI_PUSH:
				// Only the tutorial's push chapter waits for push here; the race's own push is not written.
				GameObject objChapter = GamingScenceUIMgr.instance.objPushChapterUI;
				if (CTutorialBaseOperation.instance.IsDealCurUI(EuCurActiveUI.enum_cur_active_ui_push) && objChapter != null && objChapter.active)
				{
					CTutorialBaseOperation.instance.DisableCurUI();
				}
				break;
			case UI_Sign.PLAY_GAME_UI_STORE:
				if (GameLogic.m_euRaceState == EuRaceState.racing)
				{
					GamingScenceUIMgr.instance.ActiveStoreInGamingUI();
				}
				break;
		}
	}

	public override void commonLeaveButton(BaseButton baseObj)
	{
	}

	/// <summary>
	/// The button's position in viewport units; z is its distance for the tutorial camera.
	/// </summary>
	public Vector3 GetPushBtnInScreenPos()
	{
		return objPush.transform.position;
	}

	public Vector3 GetLeftBtnInScreenPos()
	{
		return objLeft.transform.position;
	}

	public Vector3 GetAddSpeedToolInScreenPos()
	{
		return objAddSpeed.transform.position;
	}
}
