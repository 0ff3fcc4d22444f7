/*
 * Draws one page of level slots and sends their taps on to other screens. Start takes the menu
 * audio and the shared CGameData, builds the page with Init and draws it once; after that, Update
 * redraws whenever the static bRefreshSmallLevel flag is set. The current page lives in
 * DynamicLoadUI.iCurPageLevelUI, so it outlasts this screen. Every move to another screen goes
 * through ShiftUI. ShiftUI locks input, shows the black background and half a second later calls
 * the named method by its string name.
 */
using UnityEngine;

/// <summary>
/// Level select: LevelCommon.page pages of LevelCommon.count levels. A level is open once the level
/// before it has a star; an open level shows its stars and opens the level info, a locked one
/// refuses the touch.
/// </summary>
public class ChooseLevel : UI_Logic
{
	public static ChooseLevel Instance;
	/// <summary>
	/// The picked level, from 0.
	/// </summary>
	public static int m_iLevelNum = 0;
	/// <summary>
	/// Set true to have the next Update redraw the page one time; Update then clears it.
	/// </summary>
	public static bool bRefreshSmallLevel = true;
	/// <summary>
	/// Only the daily-task value sends ShiftPreviousUI back to the daily tasks; any other value
	/// returns to the stable.
	/// </summary>
	public static EuEnableUI emBackUI = EuEnableUI.enum_ui_main;

	CAudio m_oAudio;
	CGameData gameDataObj;
	public GameObject objLevelOp;
	public GameObject objLevelParent;
	public GUIText textCoin;
	public GUIText textStar;
	/// <summary>
	/// The same slot objects serve every page; RefreshLevel rewrites what they show.
	/// </summary>
	GameObject[] arrLevelItem = new GameObject[LevelCommon.count];

	void Awake()
	{
		Instance = this;
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	void Start()
	{
		m_oAudio = CUIScenceAudio.instance;
		gameDataObj = CGameData.GetInstance();
		Init();
		RefreshLevel();
	}

	void Update()
	{
		if (bRefreshSmallLevel)
		{
			RefreshLevel();
			bRefreshSmallLevel = false;
		}
		if (InputAndroidEscape())
		{
			ShiftUI("ShiftPreviousUI");
		}
	}

	public void RefreshCoinCount()
	{
		textCoin.text = gameDataObj.ShowCoin();
	}

	/// <summary>
	/// Draws the current page: each slot's number, its lock and its stars.
	/// </summary>
	void RefreshLevel()
	{
		RefreshCoinCount();
		textStar.text = gameDataObj.ShowStar();
		for (int i = 0; i < LevelCommon.count; i++)
		{
			int iLevel = DynamicLoadUI.iCurPageLevelUI * LevelCommon.count + i;
			// iMaxLevelNum counts from 1 while iLevel counts from 0. If only levels 0 and 1 have
			// stars, iMaxLevelNum is 3, so indexes 0 to 2 are open and 3 onward are locked.
			bool bLock = iLevel >= gameDataObj.iMaxLevelNum;
			Transform item = arrLevelItem[i].transform;
			item.Find("textNum").guiText.text = (iLevel + 1).ToString();
			item.Find(LevelCommon.LEVEL_LOCK).gameObject.active = bLock;
			item.Find(LevelCommon.LEVEL_UNLOCK).gameObject.active = !bLock;
			for (int j = 0; j < 3; j++)
			{
				// Star j lights when j is below the level's star count: with 2 stars, star0 and
				// star1 light and star2 stays gray.
				item.Find("star" + j).guiTexture.texture = j < CFileData.arrLevelStar[iLevel] ? DynamicLoadUI.instance.textureLightStar : DynamicLoadUI.instance.textureGrayStar;
			}
		}
	}

	/// <summary>
	/// The page's level slots are made from the level item prefab, in three columns and two rows.
	/// </summary>
	public override void findTransform()
	{
		Object prefab = Resources.Load(LevelCommon.strInstatiatePath, typeof(GameObject));
		for (int i = 0; i < LevelCommon.count; i++)
		{
			arrLevelItem[i] = Instantiate(prefab) as GameObject;
			arrLevelItem[i].name = "level" + (i + 1);
			// Slot i sits in column i % 3 and row i / 3, so slot 4 gets x 0.5 and y 0.3.
			arrLevelItem[i].transform.localPosition = new Vector3(0.2f + 0.3f * (i % 3), 0.6f - 0.3f * (i / 3), 1);
			arrLevelItem[i].transform.parent = objLevelParent.transform;
			ClickButton clickBtn = arrLevelItem[i].AddComponent<ClickButton>();
			// GetLevelOfSlot subtracts LEVEL_UI_NUMONE, which turns this sign back into the slot
			// index.
			clickBtn.m_iSign = UI_Sign.LEVEL_UI_NUMONE + i;
			commonClickBtnDelegateSet(clickBtn);
		}
		foreach (Transform child in objLevelOp.transform)
		{
			ClickButton clickBtn = child.gameObject.AddComponent<ClickButton>();
			switch (child.name)
			{
				case "back":		clickBtn.m_iSign = UI_Sign.LEVEL_UI_BACK;		break;
				case "prepage":		clickBtn.m_iSign = UI_Sign.LEVEL_UI_PREPAGE;	break;
				case "nextpage":	clickBtn.m_iSign = UI_Sign.LEVEL_UI_NEXTPAGE;	break;
				case "store":		clickBtn.m_iSign = UI_Sign.LEVEL_UI_STORE;		break;
			}
			commonClickBtnDelegateSet(clickBtn);
		}
	}

	public override bool commonTouchButton(BaseButton baseObj)
	{
		if (ShiftUiWithBackground.g_bLockUI)
		{
			return false;
		}
		// A locked level refuses the touch, so it is never clicked.
		if (baseObj.m_iSign >= UI_Sign.LEVEL_UI_NUMONE && baseObj.m_iSign <= UI_Sign.LEVEL_UI_NUMSIX)
		{
			// This is the same test as bLock in RefreshLevel, so a slot that shows a lock never
			// takes a touch.
			return GetLevelOfSlot(baseObj.m_iSign) < gameDataObj.iMaxLevelNum;
		}
		return true;
	}

	int GetLevelOfSlot(int iSign)
	{
		return DynamicLoadUI.iCurPageLevelUI * LevelCommon.count + iSign - UI_Sign.LEVEL_UI_NUMONE;
	}

	public override void commonClickButton(BaseButton baseObj)
	{
		// The stone sound plays on every click, even a page button at the first or last page that
		// does nothing else.
		m_oAudio.PlaySound(EuAudioType.enum_type_btn_stone);
		switch (baseObj.m_iSign)
		{
			case UI_Sign.LEVEL_UI_BACK:
				ShiftUI("ShiftPreviousUI");
				break;
			case UI_Sign.LEVEL_UI_STORE:
				ShiftUI("EnableStore");
				break;
			case UI_Sign.LEVEL_UI_PREPAGE:
				if (DynamicLoadUI.iCurPageLevelUI > 0)
				{
					DynamicLoadUI.iCurPageLevelUI--;
					m_oAudio.PlaySound(EuAudioType.enum_type_turn_page);
					objLevelParent.animation.Play(LevelCommon.LEVEL_PROPAGE_ANIMATION);
					RefreshLevel();
				}
				break;
			case UI_Sign.LEVEL_UI_NEXTPAGE:
				if (DynamicLoadUI.iCurPageLevelUI < LevelCommon.page - 1)
				{
					DynamicLoadUI.iCurPageLevelUI++;
					m_oAudio.PlaySound(EuAudioType.enum_type_turn_page);
					objLevelParent.animation.Play(LevelCommon.LEVEL_NEXTPAGE_ANIMATION);
					RefreshLevel();
				}
				break;
			default:
				// m_iLevelNum is static, so it is still set when the race scene is built and reads
				// it to pick the level.
				m_iLevelNum = GetLevelOfSlot(baseObj.m_iSign);
				ShiftUI("EnableLevelInfo");
				break;
		}
	}

	public override void commonLeaveButton(BaseButton baseObj)
	{
	}

	void EnableLevelInfo()
	{
		DynamicLoadUI.instance.InactiveLevelUI();
		DynamicLoadUI.instance.ActiveLevelInfoUI();
	}

	void EnableStore()
	{
		// Records this screen so that the shop knows where to return.
		DynamicLoadUI.euShopPriviourUI = EuEnableUI.enum_ui_level;
		DynamicLoadUI.instance.InactiveLevelUI();
		DynamicLoadUI.instance.ActiveShopWithDollarUI();
	}

	/// <summary>
	/// Returns to the screen recorded in emBackUI: the stable or the daily tasks.
	/// </summary>
	void ShiftPreviousUI()
	{
		DynamicLoadUI.instance.InactiveLevelUI();
		if (emBackUI == EuEnableUI.enum_ui_dailytask)
		{
			UIDailyTask.bRefresh = true;
			DynamicLoadUI.instance.ActiveDailyTaskUI();
		}
		else
		{
			UiMain.bRefreshData = true;
			DynamicLoadUI.instance.ActiveMainUI();
			ShiftHorseOp.GetInstance().SetOpenDoorFlag();
		}
	}

	void ShiftUI(string strFunctionName)
	{
		// The flag is cleared below, so later calls do nothing until something sets it true again.
		// The strings passed in must match the method names exactly, because Invoke finds the
		// method by name.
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
