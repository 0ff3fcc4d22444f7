/*
 * Runs the main stable screen. It shows the selected horse's speed, power and stamina as bars and
 * numbers, a seven-slot star row, coin and star totals and an offer-time countdown, and it handles
 * the horse-switch and navigation buttons. Other screens steer it through static flags that Update
 * reads via UpdateCurData. bResetDataOfCameraAndDoor moves the camera and calls OpenBarDoor, and
 * bRefreshData redraws the horse panel. Horse selection and doors belong to the ShiftHorseOp
 * singleton. Leaving goes through ShiftUI's locked, half-second delayed Invoke of a named handler.
 */
using UnityEngine;
using System;

#region UiMain
public class UiMain : UI_Logic {
	public static UiMain _Instance;
	CAudio							m_oAudio;
	
	#region 树叶
			GameObject						objLeaves;
	#endregion
	
			public GameObject				objMainUi;
			public GameObject				objUiOp;
			public GameObject				objUiDisplay;
			
			CGameData						gameDataObj;
			public GUIText					textCoin;
			public GUIText					textStar;
	#region operation
			ClickButton						clickbtnShop; 			//进入奶牛商店界面
			ClickButton						clickbtnMyHorse; 		//进入马匹展示界面
			ClickButton						clickbtnSinglePlayer;	//进入游戏关卡选择界面
			ClickButton						clickbtnLeft;			//切换马匹左移
			ClickButton						clickbtnRight;			//切换马匹右移
			ClickButton						clickbtnStore;			//转向联盟商店
			ClickButton						clickbtnBack;
			ClickButton						clickbtnDailyTask;		//进入每日任务界面
	#endregion
	#region Main UI 变量
	 	/// <summary>
		/// 跑马溜达 
		/// </summary>
	public static bool	bStart					= false;
		//奔跑速度 体力 爆发力是否刷新
	public static bool	bRefresh				= true;
		//从别的UI界面返回时，进行属性重置
	public static bool	bResetDataOfCameraAndDoor = false;
		//数据刷新
	public static bool	bRefreshData			= true;
	    //选择界面 重新计算一下马匹数据
	public static bool	bResetData				= false;
		//优惠时间图片选择
	public Texture 					textureSelectOffertime;
	public Texture 					textureNoSelectOffertime;
	ClickButton						clickbtnOffertime = null;
		//优惠时间效果
	public GameObject				oOfferLight;  //优惠时间底纹闪烁
	public GUIText            		textOfTime;
		//马匹信息展示
	public GameObject				widthOfBackgroundBar;
	public GUITexture				textureSpeed;
	public GUITexture				textureStamina;
	public GUITexture				texturePower;
	public Transform[]				arrHorseStar;
	public GUIText					textSpeedValue;
	public GUIText					textStaminaValue;
	public GUIText					textPowerValue;
	public GUIText					textHorseName;
	/// <summary>
	/// Set to 85% of the background bar's on-screen width in Start. Each stat bar's width is its
	/// percent times this value.
	/// </summary>
	float							width;
	
	/// <summary>
	/// These rects keep each bar's pixelInset x, y and height; only the width changes per horse.
	/// </summary>
	Rect							rectOfStamina;  //体力
	Rect							rectOfSpeed;
	Rect							rectOfPower;	
	
	#endregion

	ShiftHorseOp					shiftHorseObj;

	void Start () {
		Debug.Log("lordetec--UiMain--Start==" + gameObject.name);
		objLeaves = EnterStableOfCamera.instance.objLeaves;
		m_oAudio = CUIScenceAudio.instance;
		Init();
		_Instance = this;
		Input.multiTouchEnabled = false;
		// For example, a 400-pixel background bar gives width 340, and a speed percent of 0.5 then
		// gives a 170-pixel speed bar.
		width = widthOfBackgroundBar.guiTexture.GetScreenRect().width * 0.85f;
		rectOfStamina = new Rect( textureStamina.pixelInset.x,
									textureStamina.pixelInset.y,
								  	width,
								 	textureStamina.pixelInset.height);
		rectOfSpeed = new Rect( textureSpeed.pixelInset.x,
									textureSpeed.pixelInset.y,
								  	width,
								 	textureSpeed.pixelInset.height);
		rectOfPower = new Rect( texturePower.pixelInset.x,
									texturePower.pixelInset.y,
								  	width,
								 	texturePower.pixelInset.height);
		gameDataObj = CGameData.GetInstance();
		shiftHorseObj = ShiftHorseOp.GetInstance();
		UpdateCurData();
		OnChinesization();
	}
	
	/// <summary>
	/// A pending camera reset takes priority and returns at once. InitData sets bRefreshData, so
	/// the panel is redrawn on the next call. Otherwise a refresh redraws the panel, toggles the
	/// daily-task wake UI and enables the stable horse sound. The offer-cancel check runs
	/// afterwards whether or not data was refreshed.
	/// </summary>
	void UpdateCurData(){
		if(bResetDataOfCameraAndDoor){
			InitData();
			bResetDataOfCameraAndDoor = false;
			return;
		}
		if(bRefreshData){
			// bResetData is acted on only together with bRefreshData.
			if(bResetData){
				if(clickbtnOffertime != null){
					clickbtnOffertime.guiTexture.texture = textureNoSelectOffertime;
				}
				bResetData = false;
			}
			SetHorseInformation();
			bRefreshData = false;
			if(CDailyTask.CheckDailyTaskState()){ //是否有完成的任务
				DynamicLoadUI.instance.ActiveDailyTaskWakeUI();
			}else{
				DynamicLoadUI.instance.InactiveDailyTaskWakeUI();
			}
			CFileData.g_euHorseSound = EuPlaySoundInStable.enum_horse_play_sound_yes;
		}
		
		if (UiOfferTime.bCancel && clickbtnOffertime != null){
				clickbtnOffertime.guiTexture.texture = textureNoSelectOffertime;
				UiOfferTime.bCancel = false;
		}
	}
	
	void Update () 
	{
		// The countdown updates every frame while the offer is on, even under the offer UI. Once
		// CheckOfferTime clears bShowOfferTime, both flags are raised so the next UpdateCurData
		// reaches SetHorseInformation, which removes the offer button and light.
		if(CFileData.bShowOfferTime){
			textOfTime.text = CFileData.CheckOfferTime();
			if(!CFileData.bShowOfferTime){ //结束后 刷新界面去掉优惠时间
				bRefreshData = true;
				bResetData = true;
			}
		}
		
		// While the offer UI is open, refresh, the door update and the escape check all wait.
		if(DynamicLoadUI.bShowOffertimeUI){return;}
		UpdateCurData();
		shiftHorseObj.UpdateCameraPosAndDoor();
		
		if (InputAndroidEscape()){OnClickBtnBack();}
		
	}
	
	/// <summary>
	/// arrZPosData holds one camera z for each door index from 0 to 5. Doors above 3 use x 6.0 and
	/// yaw 267.5, which is 180 degrees from the others. For example, index 5 gives position (6.0,
	/// 1.15, -2.9) and angles (0.5, 267.5, 0), while index 1 gives (-5.8, 1.15, 1.1) and (0.5,
	/// 87.5, 0).
	/// </summary>
	void InitData()
	{
		if(objLeaves != null){
			objLeaves.SetActiveRecursively(false);
		}
		
		Camera.mainCamera.fieldOfView = 20.0f;
		Camera.mainCamera.near = 5;
		float[] arrZPosData = {5.8f,    1.1f,   -3.6f,  -8.3f,  -7.6f,  -2.9f};
		float[] arrYAngleData = {            	87.5f,   267.5f};
		
		shiftHorseObj = ShiftHorseOp.GetInstance();
		shiftHorseObj.InitData(Stable.instance.transBarDoor, Stable.instance.transBlackUI);
		int idx = shiftHorseObj.GetCurDoorIndex();
		Vector3 vtPos = new Vector3(-5.8f, 1.15f, arrZPosData[idx]);
		Vector3 vtAngle = new Vector3(0.5f, arrYAngleData[0],	0);
		if (idx > 3){
			vtPos.x = 6.0f;
			vtAngle.y = arrYAngleData[1];
		}
		Camera.mainCamera.transform.position = vtPos;
		Camera.mainCamera.transform.eulerAngles = vtAngle;
		shiftHorseObj.OpenBarDoor();
		gameDataObj = CGameData.GetInstance();
		bRefreshData = true;
	}
	
	/// <summary>
	/// Redraws the panel for the horse ShiftHorseOp currently points at.
	/// </summary>
	void SetHorseInformation()
	{
		horseAnimationInStable.bPlaySound = true;
		rectOfSpeed.width = shiftHorseObj.GetHorseSpeedPercent() * width;
		rectOfPower.width = shiftHorseObj.GetHorsePowerPercent() * width;
		rectOfStamina.width = shiftHorseObj.GetHorseStaminaPercent() * width;
		textSpeedValue.text = shiftHorseObj.GetHorseSpeed().ToString();
		textPowerValue.text = shiftHorseObj.GetHorsePower().ToString();
		textStaminaValue.text = shiftHorseObj.GetHorseStamina().ToString();
		textHorseName.text = ChinesizationHorseName(shiftHorseObj.GetHorseName());
		Debug.Log("lordetec--SetHorseInformation--名字" + shiftHorseObj.GetHorseName());
		textureSpeed.pixelInset = rectOfSpeed;
		textureStamina.pixelInset = rectOfStamina;
		texturePower.pixelInset = rectOfPower;
		// One extra star lights when the equip level is 15 or more. For example, 3 stars at equip
		// level 15 light slots 0 to 3 and gray 4 to 6. arrHorseStar needs seven entries.
		int iStar = shiftHorseObj.GetHorseStarCount();
		if(shiftHorseObj.GetHorseToolEquipLevel() >= 15){
			iStar++;
		}
		for (int i=0; i < 7; i++)
		{
			if(i >= iStar)
			{
				arrHorseStar[i].guiTexture.texture =	DynamicLoadUI.instance.textureGrayStar;
			}
			else
			{
				arrHorseStar[i].guiTexture.texture = DynamicLoadUI.instance.textureLightStar;
			}
		}
		textCoin.text = gameDataObj.ShowCoin();
		Debug.Log("lordetec--金币的数量是：" + gameDataObj.ShowCoin());
		textStar.text = gameDataObj.ShowStar();
		DisableLeftOrRightButton();
		if(objLeaves != null){
			objLeaves.SetActiveRecursively(false);
		}
		// After the offer ends, this destroys the offer button and light and nulls both
		// references, so the cleanup runs once and later offer code skips them.
		if (!CFileData.bShowOfferTime && clickbtnOffertime != null){
			clickbtnOffertime.gameObject.SetActiveRecursively(false);
			textOfTime.text = string.Empty;
			textOfTime.gameObject.active = false;
			Destroy(clickbtnOffertime.gameObject);
			clickbtnOffertime = null;
			oOfferLight.active = false;
			Destroy(oOfferLight);
			oOfferLight = null;
		}
	}
	
	public override void findTransform()
	{
		string strShop = "shop";
		string strMyHorse = "myhorse";
		string strSinglePlayer = "singleplayer";
		string strLeft = "left";
		string strRight = "right";
		string strStore = "store";
		string strBack = "back";
		string strDailyTask = "dailytask";
		string strOffertime = "offertime";
		
		// GetComponentsInChildren covers every descendant and objUiOp itself. Names are lowercased
		// for each comparison except offertime, which must match exactly.
		foreach(Transform element in objUiOp.GetComponentsInChildren<Transform>())
		{
			if(element.name.ToLower().Equals(strShop))
			{    
				clickbtnShop = element.gameObject.AddComponent<ClickButton>();
				clickbtnShop.m_iSign = UI_Sign.MAIN_UI_SHOP;
				commonbuttonSet(clickbtnShop);
			}else if(strOffertime.Equals(element.gameObject.name))
			{    
				clickbtnOffertime = element.gameObject.AddComponent<ClickButton>();
				clickbtnOffertime.m_iSign = UI_Sign.MAIN_UI_OFFERTIME;
				commonbuttonSet(clickbtnOffertime);
				// These Invokes call ResetRect three times; each call checks for null in case the
				// button was destroyed in between.
				Invoke("ResetClickbtnOfferTime", 0.6f);
				Invoke("ResetClickbtnOfferTime", 0.8f);
				Invoke("ResetClickbtnOfferTime", 1.0f);
			}
			else if(element.name.ToLower().Equals(strSinglePlayer))
			{ 	   
				clickbtnSinglePlayer = element.gameObject.AddComponent<ClickButton>();
				clickbtnSinglePlayer.m_iSign = UI_Sign.MAIN_UI_SINGLEPLAYER;
				commonbuttonSet(clickbtnSinglePlayer);
			}
			else if(element.name.ToLower().Equals(strMyHorse))
			{    
				clickbtnMyHorse = element.gameObject.AddComponent<ClickButton>();
				clickbtnMyHorse.m_iSign = UI_Sign.MAIN_UI_MYHORSE;
				commonbuttonSet(clickbtnMyHorse);
			}
			else if(element.name.ToLower().Equals(strLeft))
			{    
				clickbtnLeft = element.gameObject.AddComponent<ClickButton>();
				clickbtnLeft.m_iSign = UI_Sign.MAIN_UI_LEFT;
				commonbuttonSet(clickbtnLeft);
			}
			else if(element.name.ToLower().Equals(strRight))
			{    
				clickbtnRight = element.gameObject.AddComponent<ClickButton>();
				clickbtnRight.m_iSign = UI_Sign.MAIN_UI_RIGHT;
				commonbuttonSet(clickbtnRight);
			}
			else if(element.name.ToLower().Equals(strStore))
			{    
				clickbtnStore = element.gameObject.AddComponent<ClickButton>();
				clickbtnStore.m_iSign = UI_Sign.MAIN_UI_STORE;
				commonbuttonSet(clickbtnStore);
			}
			else if(element.name.ToLower().Equals(strBack))
			{    
				clickbtnBack = element.gameObject.AddComponent<ClickButton>();
				clickbtnBack.m_iSign = UI_Sign.MAIN_UI_BACK;
				commonbuttonSet(clickbtnBack);
			}
			else if(element.name.ToLower().Equals(strDailyTask))
			{    
				clickbtnDailyTask = element.gameObject.AddComponent<ClickButton>();
				clickbtnDailyTask.m_iSign = UI_Sign.MAIN_UI_DAILYTASK;
				commonbuttonSet(clickbtnDailyTask);
			}
		}	
	}
	
	void ResetClickbtnOfferTime(){
		if(clickbtnOffertime != null){
			clickbtnOffertime.ResetRect();
		}
	}
	
	void commonbuttonSet(ClickButton btnobj)
	{
		commonClickBtnDelegateSet(btnobj);
	}
	
	/// <summary>
	/// Presses are refused during a transition lock or while the offer UI is open. Right is
	/// accepted only while IsRight holds and the current horse number is below iTotalHorseCount.
	/// Left is accepted only while IsLeft holds. Pressing offertime shows the selected look, and
	/// commonLeaveButton undoes it.
	/// </summary>
	public override bool commonTouchButton(BaseButton baseObj)
	{
		if(ShiftUiWithBackground.g_bLockUI){return false;}
		if(DynamicLoadUI.bShowOffertimeUI){return false;}
		
		switch(baseObj.m_iSign)
		{
			case UI_Sign.MAIN_UI_RIGHT:{
				if(ShiftHorseOp.GetInstance().IsRight() && ShiftHorseOp.GetInstance().GetCurNumOfHorse() < CGameData.GetInstance().iTotalHorseCount){
					break;
				}
				return false;}
			case UI_Sign.MAIN_UI_LEFT:{
				if(ShiftHorseOp.GetInstance().IsLeft() ){
					break;
				}
				return false;
			}
			case UI_Sign.MAIN_UI_OFFERTIME:{
				clickbtnOffertime.guiTexture.texture = textureSelectOffertime;
				ButtonUpDownState.DownStateOfText(textOfTime);
				break;
			}
		}
		
		return true;
	}
	
	public override void commonDragButton(BaseButton baseObj){
	
	}
	
	/// <summary>
	/// Left and right switch horses and redraw at once, without ShiftUI. Offertime opens its UI
	/// directly after clearing bFromShopUI. The other buttons go through the delayed handlers.
	/// </summary>
	public override void commonClickButton(BaseButton baseObj )
	{
		if(baseObj.m_iSign == UI_Sign.MAIN_UI_LEFT || baseObj.m_iSign == UI_Sign.MAIN_UI_RIGHT){
			m_oAudio.PlaySound(EuAudioType.enum_type_btn_stone);
			m_oAudio.PlaySound(EuAudioType.enum_type_turn_page);
		}
		else{
			m_oAudio.PlaySound(EuAudioType.enum_type_btn_stone);
		}
		switch(baseObj.m_iSign)
		{	case UI_Sign.MAIN_UI_SHOP:{	ShiftUI("EnableShopUI");		break;}
			case UI_Sign.MAIN_UI_MYHORSE:{	ShiftUI("EnableMyHorseUI");		break;}
			case UI_Sign.MAIN_UI_SINGLEPLAYER:{	ShiftUI("EnableLevelUI");		break;}
			case UI_Sign.MAIN_UI_LEFT:{	
				ShiftHorseOp.GetInstance().Left();
				SetHorseInformation();
				break;
			}
			case UI_Sign.MAIN_UI_RIGHT:{	
				ShiftHorseOp.GetInstance().Right();
				SetHorseInformation();
				break;
			}
			case UI_Sign.MAIN_UI_STORE:{	ShiftUI("EnableStoreUi");		break;}
			case UI_Sign.MAIN_UI_BACK:{	OnClickBtnBack();		break;}
			case UI_Sign.MAIN_UI_DAILYTASK:{	ShiftUI("EnableDailyTaskUI");		break;}
			case UI_Sign.MAIN_UI_OFFERTIME:{	UiOfferTime.bFromShopUI = false;DynamicLoadUI.instance.ActiveOfferTimeUI();		break;}
		}
	}
	
	void DisableLeftOrRightButton()
	{
		clickbtnLeft.gameObject.active =  ShiftHorseOp.GetInstance().IsShowLeftBtn();
		
		clickbtnRight.gameObject.active =  ShiftHorseOp.GetInstance().IsShowRightBtn();
	}
	
	/// <summary>
	/// The animations, the sound flags and bShowDailyBonus are set on every call, even when ShiftUI
	/// then ignores the request.
	/// </summary>
	void OnClickBtnBack()
	{
		if (clickbtnOffertime != null){
			clickbtnOffertime.animation.Play("OfferTimeUpUI");
			textOfTime.animation.Play("OfferTimeUpText");
			oOfferLight.active = false;
		}
		horseAnimationInStable.bPlaySound = false;  //播放马叫后关闭
		CFileData.g_euHorseSound = EuPlaySoundInStable.enum_horse_play_sound_no;
		ShiftUI("BackToFirstPage");
		CFileData.bShowDailyBonus = true;
	}
	
	/// <summary>
	/// Closes the door and saves the selected horse index. It then undoes InitData's view, putting
	/// field of view back to 35 and near back to 3 and restoring the position and angles from
	/// SaveCamearOriData.
	/// </summary>
	void BackToFirstPage()
	{
		shiftHorseObj.CloseCurDoor();
		shiftHorseObj.SavaSelectHorseIndex();
		
		if(objLeaves != null){
			objLeaves.SetActiveRecursively(true);
		}
		
		Camera.mainCamera.fieldOfView = 35.0f;
		Camera.mainCamera.near = 3.0f;
		Camera.mainCamera.transform.position = SaveCamearOriData.vtCameraOriPos;
		Camera.mainCamera.transform.eulerAngles = SaveCamearOriData.vtCamearOriEulerAngle;
		
		DynamicLoadUI.instance.InactiveMainUI();
		UiTitleAnimation.bPlayShowAnimation = true;
		DynamicLoadUI.instance.ActiveTitleUI();
		
		UIFirstPage.bRefresh = true;
		
		bRefresh = true;
	}
	
	/// <summary>
	/// This is the same gate as the level-info screen's ShiftUI: it is ignored unless
	/// g_bEnableShift is true, and then clears that flag. Handlers are found by name, so renaming
	/// EnableShopUI or its siblings means updating these strings.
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
	/// Records enum_ui_main as the shop's previous UI. Unlike EnableStoreUi, EnableLevelUI and
	/// EnableMyHorseUI, it leaves the open-door flag untouched.
	/// </summary>
	void EnableShopUI()
	{
		DynamicLoadUI.euShopPriviourUI = EuEnableUI.enum_ui_main;
		
		DynamicLoadUI.instance.InactiveMainUI();
		DynamicLoadUI.instance.ActiveShopWithToolUI();
		
		bRefresh = true;
	}
	
	void EnableStoreUi()
	{
		DynamicLoadUI.euShopPriviourUI = EuEnableUI.enum_ui_main;
		
		DynamicLoadUI.instance.InactiveMainUI();
		DynamicLoadUI.instance.ActiveShopWithDollarUI();
		
		bRefresh = true;
		shiftHorseObj.ResetOpenDoorFlag();
	}
	
	void EnableDailyTaskUI()
	{
		DynamicLoadUI.instance.InactiveMainUI();
		UIDailyTask.bRefresh = true;
		DynamicLoadUI.instance.ActiveDailyTaskUI();
		
		bRefresh = true;
	}
	
	void EnableLevelUI()
	{
		DynamicLoadUI.instance.InactiveMainUI();
		DynamicLoadUI.instance.ActiveLevelUI();
		ChooseLevel.bRefreshSmallLevel = true;
		//关卡信息界面刷新
		bRefresh = true;
		
		ChooseLevel.emBackUI = EuEnableUI.enum_ui_main;
		shiftHorseObj.ResetOpenDoorFlag();
	}
	
	void EnableMyHorseUI()
	{
		// Camera data is saved before the update-horse UI replaces this screen.
		shiftHorseObj.SaveCameraData();
		
		UpdateHorse.bShow = true;
		DynamicLoadUI.instance.InactiveMainUI();
		DynamicLoadUI.instance.ActiveUpdateHorseUI();
		UpdateHorse.emBackUI = EuEnableUI.enum_ui_main;
		
		bRefresh = true;
		shiftHorseObj.ResetOpenDoorFlag();
	}
	
	public override void commonLeaveButton(BaseButton baseObj){
		if(baseObj.m_iSign == UI_Sign.MAIN_UI_OFFERTIME){
			ButtonUpDownState.UpStateOfText(textOfTime);
			clickbtnOffertime.guiTexture.texture = textureNoSelectOffertime;
		}
	}

	void OnChinesization()
	{
		transform.Find("ui_display/textStamina").GetComponent<GUIText>().text = "f  g :";
		transform.Find("ui_display/textPower").GetComponent<GUIText>().text = "g  e :";
		transform.Find("ui_display/textSpeed").GetComponent<GUIText>().text = "c  d :";
		// textOffTime keeps its own text with only "Offer" replaced, while the other three labels
		// get fixed text.
		transform.Find("ui_display/textOffTime").GetComponent<GUIText>().text = transform.Find("ui_display/textOffTime").GetComponent<GUIText>().text.Replace("Offer", "h");
	}
	
	/// <summary>
	/// Only the exact name "Barb" is replaced.
	/// </summary>
	string ChinesizationHorseName( string name )
	{
		if(name.Equals("Barb")){
			name = "X  1";
		}
		return name;
	}

}
#endregion
