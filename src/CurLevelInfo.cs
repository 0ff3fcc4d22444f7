/*
 * Drives the level-info screen for the level index in ChooseLevel.m_iLevelNum. It shows the
 * level's name, sMatchLength, sPersonCount, three task texts, earned stars and a big icon, and
 * sends its four buttons to other screens. Awake caches the text fields by child name, and Start
 * fetches the audio and game data. The display is filled on the first Update after bInitText
 * becomes true. Clicks and the escape check go through ShiftUI, which locks input, shows the
 * background UI and runs the named handler half a second later through DynamicLoadUI.
 */
using UnityEngine;
using System;

public class CurLevelInfo : UI_Logic
{
	/// <summary>
	/// Set in Awake and cleared in OnDestroy only while it still points at this object, so
	/// destroying an older instance does not wipe a newer one.
	/// </summary>
	public static CurLevelInfo instance;
	CAudio								m_oAudio;
	#region 赛事信息展示
		GameObject						objDisplayInfo;
		GUIText							textRacingName;	//赛事名字
		GUIText							textSiteName;	//场地
		GUIText							textHard;		//难度
		GUIText							textRound;		//回合
		GUIText							textCompetitors;  //竞争者
		GUIText							textTaskOne;		//任务一
		GUIText							textTaskTwo;		//任务二
		GUIText							textTaskThree;		//任务三
	#endregion
	#region operation
		public GameObject				objLevelInfoOp;
		ClickButton						clickbtnBack; 			//返回主界面
		ClickButton						clickbtnDailytask; 			//日常任务
		ClickButton						clickbtnNext;			//跳转到选择骑师页面
		ClickButton						clickbtnStore;			//转向联盟商店
	#endregion
	
	/// <summary>
	/// When true, the next Update refreshes the display, coin and star texts once. ShiftPreviousUI,
	/// EnableNext and EnableDailyTask set it back to true on leaving; EnableStore does not.
	/// </summary>
	bool							bInitText = true;
	/// <summary>
	/// Needs at least three entries, because RefreshDisplayObj indexes 0 to 2.
	/// </summary>
	public GameObject[]          	objStar ;
	public CGameData 					gameDataObj;
	public GUIText						textCoin;
	public GUIText						textStar;
	public GameObject					objLoadTexture;
	
	/// <summary>
	/// Each texStrList entry names a resource under Texture/BigIcon and lists, split by
	/// underscores, the one-based level numbers sharing it. For example, "2_4_22" fills indexes 1,
	/// 3 and 21. Numbers outside 1 to LEVEL_COUNT are skipped. A missing resource is logged by name
	/// and skipped. A number listed twice keeps the later group's texture.
	/// </summary>
	private void InitTexture()
	{
			int iSumLevel = CFileData.LEVEL_COUNT;
			Texture[] texList = new Texture[iSumLevel];
			string[] texStrList = { "1_27_31_39_50", "2_4_22", "3_16_19_21_49_51", "5", "6", "7_9_33_37_53_55_57_60", "8_35_38_40_56_58_59", 
									"10_11", "12_42_48_54", "13_25", "14", "15_20", "17_23_32", "18_24_30_36", "26", "28", "29_34_43", 
									"41_46", "44_45", "47_52" };
			for (int i = 0; i < texStrList.Length; i++){
				Texture tex = Resources.Load("Texture/BigIcon/" + texStrList[i]) as Texture;
				if(tex == null){
					Debug.Log(texStrList[i]);
					continue;
				}
				string[] strIntList = texStrList[i].Split('_');
				for (int j = 0; j < strIntList.Length; j++){
					int k = int.Parse(strIntList[j]) - 1;
					if(k >= 0 && k < iSumLevel){
						texList[k] = tex;
					}
				}
			}
			
	}

	void Awake()
	{
		instance = this;
		InitDisplayObj();
	}

	void OnDestroy(){
		if(instance == this){
			instance = null;
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		m_oAudio = CUIScenceAudio.instance;
		Init();
		
		gameDataObj = CGameData.GetInstance();
		
		OnChinesization();
		
		Debug.Log("lordetec--CurLevelInfo--Start");
	}
	
	void InitDisplayObj()
	{
		string strTextRaceName = "textRaceName";
		string strTextSiteName = "textSiteName";
		string strRound		   = "textRound";
		string strTextCompetitors = "textCompetitors";
		string strTaskOne		= "textTask1";
		string strTaskTwo		= "textTask2";
		string strTaskThree		= "textTask3";
		
		objDisplayInfo = transform.Find("LevelInfoUiDisplay").gameObject;
		// Enumerating a Transform yields only its direct children. The text objects must therefore
		// sit directly under LevelInfoUiDisplay with these exact, case-sensitive names, since
		// RefreshDisplayObj writes to every one of them.
		foreach(Transform element in objDisplayInfo.GetComponentInChildren<Transform>())
		{
			if(strTextRaceName.Equals(element.gameObject.name)){
				textRacingName = element.gameObject.guiText;
			}
			else if(strTextSiteName.Equals(element.gameObject.name)){
				textSiteName = element.gameObject.guiText;
			}
			else if(strRound.Equals(element.gameObject.name)){
				textRound = element.gameObject.guiText;
			}
			else if(strTextCompetitors.Equals(element.gameObject.name)){
				textCompetitors = element.gameObject.guiText;
			}
			else if(strTaskOne.Equals(element.gameObject.name)){
				textTaskOne = element.gameObject.guiText;
			}
			else if(strTaskTwo.Equals(element.gameObject.name)){
				textTaskTwo = element.gameObject.guiText;
			}
			else if(strTaskThree.Equals(element.gameObject.name)){
				textTaskThree = element.gameObject.guiText;
			}
		}	
	}
	
	/// <summary>
	/// ChooseLevel.m_iLevelNum must be a valid index into LevelInformation.arrLevel and
	/// CFileData.arrLevelStar.
	/// </summary>
	void RefreshDisplayObj( )
	{
		textRacingName.text = ChinesizationLevelName(LevelInformation.arrLevel[ChooseLevel.m_iLevelNum].strLevelName);
		Debug.Log("lordetec--比赛名字：" + textRacingName.text);
		// The site label gets fixed text; strSiteName is only logged.
		textSiteName.text = "X  D";
		Debug.Log("lordetec--textSiteName名字：" + LevelInformation.arrLevel[ChooseLevel.m_iLevelNum].strSiteName);
		textRound.text = LevelInformation.arrLevel[ChooseLevel.m_iLevelNum].sMatchLength + " m";
		textCompetitors.text =  LevelInformation.arrLevel[ChooseLevel.m_iLevelNum].sPersonCount + " W";
		textTaskOne.text = LevelInformation.GetTaskOneDesc(ChooseLevel.m_iLevelNum);
		textTaskTwo.text = LevelInformation.GetTaskTwoDesc(ChooseLevel.m_iLevelNum);
		textTaskThree.text = LevelInformation.GetTaskThreeDesc(ChooseLevel.m_iLevelNum);
		
		// Star i is hidden when the level earned fewer than i+1 stars and shown otherwise. For
		// example, 2 earned stars hides only objStar[2].
		for(int i=0;i<3;++i)
		{
			if(i>=CFileData.arrLevelStar[ChooseLevel.m_iLevelNum])
			{
				objStar[i].SetActiveRecursively(false);
			}
			else
			{
				objStar[i].SetActiveRecursively(true);
			}
		}

		int iLevel = ChooseLevel.m_iLevelNum;
		// The scan finds every group whose one-based numbers include the current level and loads
		// the texture named after that group. For example, index 26 is level 27, listed in
		// "1_27_31_39_50", so "Texture/BigIcon/1_27_31_39_50" is loaded. If no group lists the
		// level, objLoadTexture keeps its previous texture.
		if(iLevel >= 0 && iLevel < CFileData.LEVEL_COUNT){
			string[] texStrList = { "1_27_31_39_50", "2_4_22", "3_16_19_21_49_51", "5", "6", "7_9_33_37_53_55_57_60", "8_35_38_40_56_58_59", 
									"10_11", "12_42_48_54", "13_25", "14", "15_20", "17_23_32", "18_24_30_36", "26", "28", "29_34_43", 
									"41_46", "44_45", "47_52" };
			for (int i = 0; i < texStrList.Length; i++){
				string[] strIntList = texStrList[i].Split('_');
				for (int j = 0; j < strIntList.Length; j++){
					int k = int.Parse(strIntList[j]) - 1;
					if(iLevel == k){
						Texture tex = Resources.Load("Texture/BigIcon/" + texStrList[i]) as Texture;
						objLoadTexture.guiTexture.texture = tex;
					}
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// gameDataObj is already set at this point, because Start runs before the first Update.
		if(bInitText)
		{
			RefreshDisplayObj();	
			bInitText = false;
			textCoin.text = gameDataObj.ShowCoin();
			textStar.text = gameDataObj.ShowStar();
			Platform.showFeatureView(FeatureViewPosType.LEFT);
		}
		
		if (InputAndroidEscape()){ ShiftUI("ShiftPreviousUI");}
	}
	
	/// <summary>
	/// Adds a ClickButton to each matching direct child of objLevelInfoOp, compared in lower case,
	/// and gives it the UI_Sign that commonClickButton switches on. commonClickbtnSet only forwards
	/// to commonClickBtnDelegateSet, so the next button gets the same setup.
	/// </summary>
	public override void findTransform()
	{
		string strBack = "back";
		string strDailytask = "dailytask";
		string strNext = "next";
		string strStore = "store";
		
		foreach(Transform element in objLevelInfoOp.GetComponentInChildren<Transform>())
		{
			if(element.gameObject.name.ToLower().Equals(strBack))
			{    
				clickbtnBack = element.gameObject.AddComponent<ClickButton>();
				clickbtnBack.m_iSign = UI_Sign.LEVEL_INFO_UI_BACK;
				commonClickbtnSet(clickbtnBack);
			}
			else if(element.gameObject.name.ToLower().Equals(strDailytask))
			{    
				clickbtnDailytask = element.gameObject.AddComponent<ClickButton>();
				clickbtnDailytask.m_iSign = UI_Sign.LEVEL_INFO_UI_DAILYTASK;
				commonClickbtnSet(clickbtnDailytask);
			}
			else if(element.gameObject.name.ToLower().Equals(strStore))
			{    
				clickbtnStore = element.gameObject.AddComponent<ClickButton>();
				clickbtnStore.m_iSign = UI_Sign.LEVEL_INFO_UI_STORE;
				commonClickbtnSet(clickbtnStore);
			}
			else if(element.gameObject.name.ToLower().Equals(strNext))
			{    
				clickbtnNext = element.gameObject.AddComponent<ClickButton>();
				clickbtnNext.m_iSign = UI_Sign.LEVEL_INFO_UI_NEXT;
				commonClickBtnDelegateSet(clickbtnNext);
			}
		}	
	}
	
	void commonClickbtnSet(ClickButton objBtn)
	{
		commonClickBtnDelegateSet(objBtn);
	}
	
	public override bool commonTouchButton(BaseButton baseObj)
	{
		// ShiftUI sets this lock, so every press is ignored while a transition is pending.
		if(ShiftUiWithBackground.g_bLockUI){	return false;}
		
		return true;
	}
	
	public override void commonDragButton(BaseButton baseObj)
	{
	}
	void ShiftPreviousUI()
	{
		bInitText = true;
		DynamicLoadUI.instance.InactiveLevelInfoUI();
		DynamicLoadUI.instance.ActiveLevelUI();
		ChooseLevel.bRefreshSmallLevel = true;
	}
	
	void EnableNext()
	{
		bInitText = true;
		HorseSelectUI.bShow = true;
		DynamicLoadUI.instance.InactiveLevelInfoUI();
		DynamicLoadUI.instance.ActiveHorseSelectUI();
	}
	
	void EnableDailyTask()
	{
		bInitText = true;
		DynamicLoadUI.instance.InactiveLevelInfoUI();
		UIDailyTask.bRefresh = true;
		DynamicLoadUI.instance.ActiveDailyTaskUI();
	}
	
	/// <summary>
	/// Stores enum_ui_level_info in DynamicLoadUI.euShopPriviourUI before switching to the dollar
	/// shop.
	/// </summary>
	void EnableStore()
	{
		DynamicLoadUI.euShopPriviourUI = EuEnableUI.enum_ui_level_info;
		DynamicLoadUI.instance.InactiveLevelInfoUI();
		DynamicLoadUI.instance.ActiveShopWithDollarUI();
	}

	/// <summary>
	/// The sound and hideFeatureView run on every click, even when ShiftUI ignores the request.
	/// </summary>
	public override void commonClickButton(BaseButton baseObj)
	{
		m_oAudio.PlaySound(EuAudioType.enum_type_btn_stone);
		switch(baseObj.m_iSign)
		{
			case UI_Sign.LEVEL_INFO_UI_BACK:	ShiftUI("ShiftPreviousUI");		break;
			case UI_Sign.LEVEL_INFO_UI_DAILYTASK:	ShiftUI("EnableDailyTask");		break;
			case UI_Sign.LEVEL_INFO_UI_STORE:	ShiftUI("EnableStore");		break;
			case UI_Sign.LEVEL_INFO_UI_NEXT:	ShiftUI("EnableNext");	clickbtnNext.gameObject.layer = 0;	break;
		}
		
		Platform.hideFeatureView();
	}
	
	public override void commonLeaveButton(BaseButton baseObj)
	{
	}

	/// <summary>
	/// Does nothing unless g_bEnableShift is true, and clears it, so later calls are ignored while
	/// it stays false. Invoke finds the handler by its method-name string, so a renamed handler
	/// must also be renamed in these strings.
	/// </summary>
	void ShiftUI(string strFunctionName)
	{
		if (ShiftUiWithBackground.g_bEnableShift){
			ShiftUiWithBackground.fStartTime = Time.time;
	        ShiftUiWithBackground.g_bLockUI = true;
			DynamicLoadUI.instance.ActiveBlackgroundUI();
			Invoke(strFunctionName, 0.5f);
			ShiftUiWithBackground.g_bEnableShift = false;
	    }
	}
	
	/// <summary>
	/// Replaces every "Mission" with a fixed string; other names come back unchanged.
	/// </summary>
	string ChinesizationLevelName( string name )
	{
		if (name.Contains("Mission")){
			name = name.Replace("Mission","R  S");
		}
		return name;
	}
	
	void OnChinesization()
	{
		transform.Find("LevelInfoUiDisplay/textBest").GetComponent<GUIText>().text = "U  V:";
	}
}
