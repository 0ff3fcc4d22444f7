/*
 * Drives a stable screen where the player browses horses, upgrades the selected horse's rein,
 * saddle, shoe or whip with coins, or buys a locked horse. Horse data and coin rules come from
 * ShiftHorseOp, CFileData and CGameData, and this class only mirrors them on screen. findTransform
 * wires the child buttons, and they must exist before Start and the refresh methods touch them.
 * Touch, click and leave callbacks share equipName and the static bShow flag. Any change of horse
 * or equipment is followed by ShiftEquipUpOrPayHorse, which picks the upgrade or purchase layout,
 * and then SetHorseInformation, which redraws the bars, stars and prices.
 */
using UnityEngine;
using System;

public class UpdateHorse : UI_Logic {

    private CAudio m_oAudio;
    public GameObject oPayHorseParentUI;
    public GameObject objLock;
    public GameObject objOperateUiParent;
    public Texture textureSelect;
    public Texture textureNoSelect;
    public GameObject oUpdateEquipIconParent;
    public Transform[] childOfRein;
    public Transform[] childOfSaddle;
    public Transform[] childOfShoe;
    public Transform[] childOfWhip;
    public GUIText textHorsePrice;
    public GUIText textHorseName;
    public GUIText textUnlockInfo;
    public GameObject textUnlockBackground;
    public GUIText textPay;

    private bool bActive = false;
    private ClickButton clickbtnBack = null;
    private ClickButton clickbtnLeft = null;
    private ClickButton clickbtnRight = null;
    private ClickButton clickbtnStore = null;
    private ClickButton clickbtnDailytask = null;
    private ClickButton clickbtnPay = null;
    private ClickButton clickbtnShoe = null;
    private ClickButton clickbtnRein = null;
    private ClickButton clickbtnSaddle = null;
    private ClickButton clickbtnWhip = null;
    private ClickButton clickbtnPayHorse = null;
    private ClickButton clickbtnVideoAD = null;
    private GameObject objVideoAdLight;
    /// <summary>
    /// Chooses the screen EnableBack returns to; only the main and daily-task values lead anywhere.
    /// </summary>
    public static EuEnableUI emBackUI = EuEnableUI.enum_ui_main;
    /// <summary>
    /// Static, so other code can set it; while it is true, the next unblocked Update refreshes the
    /// layout, opens the stable door and clears it.
    /// </summary>
    public static bool bShow = true;
	
	/// <summary>
	/// The equipment that the pay button upgrades and that is highlighted; it changes when the
	/// player taps an equipment button or switches horse.
	/// </summary>
	private EQUIP_NAME equipName;
	public GUIText textRemark;
    public GameObject widthOfBackgroundBar;
    public GUITexture textureSpeed;
    public GUITexture textureStamina;
    public GUITexture texturePower;
    public GUIText textLevelValue;
    public Transform[] arrHorseStar;
    /// <summary>
    /// Full length in pixels of a stat bar at 100 %; the speed, power and stamina bars are scaled
    /// from it.
    /// </summary>
    private float width;
    private Rect rectOfStamina, rectOfSpeed, rectOfPower;
    /// <summary>
    /// Full pixel height of an equipment level bar; SetHorseInformation fills it in fifths.
    /// </summary>
    private float height;
    public GUITexture heightEquipBackgroundBar;
	public GUITexture textureRein;
	public GUITexture textureSaddle;
	public GUITexture textureShoe;
	public GUITexture textureWhip;
	public GUIText textCoin;
	public GUIText textStar;
	private Rect rectOfRein, rectOfSaddle, rectOfShoe, rectOfWhip;
    public GameObject oOfferLight;
    public GUIText textOfTime;
	

	public GUIText textSpeedValue;
	public GUIText textStaminaValue;
	public GUIText textPowerValue;
	public GameObject SpeedOFF;
	public GameObject PowerOFF;
	public GameObject StaminaOFF;
	private CGameData gameDataObj;
    ShiftHorseOp shiftHorseObj;
    public GameObject oSmallCoinFlag;
    public GameObject oPayHorseSmallCoinFlag;
    /// <summary>
    /// Normal scale of both coin icons, restored by commonLeaveButton after a press.
    /// </summary>
    private Vector3 oriSmallCoinFlagScale;
    /// <summary>
    /// Pressed scale of both coin icons: a copy of the normal scale with x and y set to -0.005 and
    /// z unchanged.
    /// </summary>
    private Vector3 downSmallCoinFlagScale;
    public static UpdateHorse instance;

	// Use this for initialization
	void Awake () {
        instance = this;
    }

    void OnDestroy()
    {
        // Clears the static reference only if it still points here, so destroying an older copy
        // never unsets a newer one.
        if (instance == this)
        {
            instance = null;
        }
    }
	/// <summary>
	/// Order matters: the click buttons are assigned only in findTransform, so that must already
	/// have run, and the bar rectangles must be captured before SetHorseInformation rescales them.
	/// </summary>
	void Start () {
        m_oAudio = CUIScenceAudio.instance;
        oPayHorseParentUI.SetActiveRecursively(false);
        Init();
        oriSmallCoinFlagScale = oSmallCoinFlag.transform.localScale;
        downSmallCoinFlagScale = oriSmallCoinFlagScale;
        downSmallCoinFlagScale.x = -0.005f;
        downSmallCoinFlagScale.y = -0.005f;

		gameDataObj = CGameData.GetInstance();
        shiftHorseObj = ShiftHorseOp.GetInstance();
		equipName = shiftHorseObj.GetRequireUpEquipIndex();
		// Rein is reset to the unselected texture before the required equipment is highlighted, so
		// rein doesn't stay highlighted when another item is required; the other three buttons are
		// not reset here.
		CancelSelectedTexture(EQUIP_NAME.enum_equip_rein);
		SelectedTexture(equipName);
		// Bar length is 85.5 % of the background bar's screen width, e.g. a 400 px background
		// gives width 342, and a 50 % speed bar is then 171 px long.
		width = widthOfBackgroundBar.guiTexture.GetScreenRect().width * 0.855f;
	    rectOfStamina = new Rect(textureStamina.pixelInset.x, textureStamina.pixelInset.y, width, textureStamina.pixelInset.height);
		rectOfSpeed = new Rect(textureSpeed.pixelInset.x, textureSpeed.pixelInset.y, width, textureSpeed.pixelInset.height);
		rectOfPower = new Rect(texturePower.pixelInset.x, texturePower.pixelInset.y, width, texturePower.pixelInset.height);
		
		// Same idea vertically: an 80 px background gives height 68, the length of an equipment
		// bar at level 5.
		height = heightEquipBackgroundBar.GetComponent<GUITexture>().GetScreenRect().height * 0.85f;
		rectOfRein = new Rect(textureRein.pixelInset.x, textureRein.pixelInset.y, textureRein.pixelInset.width, height);
		rectOfSaddle = new Rect(textureSaddle.pixelInset.x, textureSaddle.pixelInset.y, textureSaddle.pixelInset.width, height);
		rectOfShoe = new Rect(textureShoe.pixelInset.x, textureShoe.pixelInset.y, textureShoe.pixelInset.width, height);
		rectOfWhip = new Rect(textureWhip.pixelInset.x, textureWhip.pixelInset.y, textureWhip.pixelInset.width, height);
		
		
		// The first refresh happens here; Update also refreshes on its first frame because bShow
		// starts true.
		ShiftRequireUpEuip();
		ShiftEquipUpOrPayHorse();
		SetHorseInformation();

        OnChinesization();
        Debug.Log("trace--UpdateHorse--Start");
	}

    /// <summary>
    /// Moves the highlight to whatever equipment ShiftHorseOp now requires, for example after a
    /// horse switch. It clears the old choice first so only one button shows the selected texture.
    /// </summary>
    void ShiftRequireUpEuip()
	{
		CancelSelectedTexture(equipName);
		equipName = shiftHorseObj.GetRequireUpEquipIndex();
		SelectedTexture(equipName);
	}
	
	/// <summary>
	/// Upgrade layout: the price text is smaller and placed beside the coin icon. GUIText positions
	/// are normalized screen coordinates, so 0.843 means 84.3 % of screen width.
	/// </summary>
	void EnablePay()
	{
        textPay.gameObject.active = true;
        textPay.transform.position = new Vector3(0.843f, 0.565f, 2f);
        textPay.transform.localScale = new Vector3(0.7f, 1.2f, 1f);
		clickbtnPay.gameObject.active = true;
        oSmallCoinFlag.active = true;
		textLevelValue.gameObject.active = true;
	}
	
	/// <summary>
	/// Unlike EnablePay, this leaves textPay and the pay button active; it only moves and enlarges
	/// the text and hides the coin icon, which suits a price-less message such as the max-level
	/// text.
	/// </summary>
	void DisablePay()
	{
        textPay.transform.position = new Vector3(0.81f, 0.58f, 2f);
        textPay.transform.localScale = new Vector3(0.9f, 1.5f, 1f);
        oSmallCoinFlag.active = false;
	}
	
	public void RefreshCoinCount()
    {
        // Copies the coin total from CGameData; it is public so other screens can update this
        // label after spending or earning coins.
        textCoin.text = gameDataObj.iTotalCoinCount.ToString();
    }
	
	/// <summary>
	/// Rebuilds every value on the screen from ShiftHorseOp. It is called directly, or through
	/// Invoke by name 0.5 s after a horse switch, so renaming it breaks those delayed calls without
	/// a compile error.
	/// </summary>
	void SetHorseInformation()
	{
		RefreshCoinCount();
		// Each percent is scaled to the cached full width, e.g. a percent of 0.25 with width 342
		// gives an 85.5 px bar.
		rectOfSpeed.width = shiftHorseObj.GetHorseSpeedPercent() * width;
		rectOfPower.width = shiftHorseObj.GetHorsePowerPercent() * width;
		rectOfStamina.width = shiftHorseObj.GetHorseStaminaPercent() * width;
		textSpeedValue.text = shiftHorseObj.GetHorseSpeed().ToString();
		textPowerValue.text = shiftHorseObj.GetHorsePower().ToString();
		textStaminaValue.text = shiftHorseObj.GetHorseStamina().ToString();
		
        textHorseName.text = shiftHorseObj.GetHorseName();
        Debug.Log("trace--马的名字是：" + shiftHorseObj.GetHorseName());
		textureSpeed.pixelInset = rectOfSpeed;
		textureStamina.pixelInset = rectOfStamina;
		texturePower.pixelInset = rectOfPower;
		textLevelValue.text = shiftHorseObj.GetEquipUpdateValue(equipName);
		// Locked horse: the unlock text and the purchase price are shown instead of an upgrade
		// cost.
		if(!CFileData.arrbHorseUnlock[shiftHorseObj.GetRealityHorseID()])
		{
            // Horse ID 2 shows the offer time while CFileData.bShowOfferTime is set;
            // RealityShowOfferTime then rewrites this text every frame.
            if (shiftHorseObj.GetRealityHorseID() == 2 && CFileData.bShowOfferTime)
            {
                textUnlockInfo.text = CFileData.GetOfferTime();
            }
            else
            {
                textUnlockInfo.text = "已达到m最高等级l 增加足够的总星星h数可解锁iv" + shiftHorseObj.GetUnLockLevelNum();
            }
			// When IsToLevel is true, the unlock hint and its background are hidden and only the
			// price stays.
			if(shiftHorseObj.IsToLevel())
            {
                textUnlockInfo.gameObject.active = false;
                textUnlockBackground.active = false;
            }
			textHorsePrice.text = shiftHorseObj.GetHorseBuyPrice().ToString();
			DisablePay();
		}
		else
		{
			int iPay = shiftHorseObj.GetEquipUpdatePay(equipName);
			// A cost of -1 marks equipment that can't be upgraded any further; that case shows a
			// fixed text instead of a number.
			if(iPay != -1)
			{
				textPay.text = iPay.ToString();
				EnablePay();
			}
			else
			{
				textPay.text = "已达到最高等级，无法再升级";

				DisablePay();
			}
		}
		
		int iStarCount = shiftHorseObj.GetHorseStarCount();
		// A tool equipment level of 15 or more adds one bonus star to the horse's own count.
		if ( shiftHorseObj.GetHorseToolEquipLevel() >= 15)
		{
			iStarCount++;
		}
		// Exactly seven star slots are drawn, so arrHorseStar needs at least seven entries; a
		// count of 3 plus the bonus lights slots 0 to 3 and grays slots 4 to 6, and counts above 7
		// light every slot.
		for(int i = 0; i < 7; i++)
		{
			if (i >= iStarCount)
            {
                arrHorseStar[i].guiTexture.texture = DynamicLoadUI.instance.textureGrayStar;
            }
			else
            {
                arrHorseStar[i].guiTexture.texture = DynamicLoadUI.instance.textureLightStar;
            }
		}
		// Bar height is level × 0.2 × height, so level 5 fills the bar; with height 68, level 3
		// gives 40.8 px.
		rectOfRein.height = shiftHorseObj.GetEuipLevlOfHorse(EQUIP_NAME.enum_equip_rein) * 0.2f * height;
        textureRein.pixelInset = rectOfRein;
		rectOfSaddle.height = shiftHorseObj.GetEuipLevlOfHorse(EQUIP_NAME.enum_equip_saddle) * 0.2f * height;
		textureSaddle.pixelInset = rectOfSaddle;
		rectOfShoe.height = shiftHorseObj.GetEuipLevlOfHorse(EQUIP_NAME.enum_equip_shoe) * 0.2f * height;
		textureShoe.pixelInset = rectOfShoe;
		rectOfWhip.height = shiftHorseObj.GetEuipLevlOfHorse(EQUIP_NAME.enum_equip_whip) * 0.2f * height;
		textureWhip.pixelInset = rectOfWhip;
		textStar.text = gameDataObj.ShowStar();
		// This also hides the stat-change labels; a caller that wants them visible must call
		// ShowUpdateOFF after this method, not before.
		DisableLeftOrRightButton();
        DisableOFFObject();
	}
	
	/// <summary>
	/// Switches between the two layouts. A locked horse shows the purchase panel and hides the
	/// equipment buttons and the pay button, and an unlocked horse does the reverse.
	/// </summary>
	void ShiftEquipUpOrPayHorse()
	{
		int iCurHorseID = shiftHorseObj.GetRealityHorseID();
		if(!CFileData.arrbHorseUnlock[iCurHorseID])
		{
			// SetActiveRecursively also switches every child, so the purchase panel's own child
			// visibility is reset each time this runs.
			oPayHorseParentUI.SetActiveRecursively(true);
			clickbtnPayHorse.gameObject.active = true;
			oUpdateEquipIconParent.SetActiveRecursively(false);
			clickbtnRein.gameObject.active = false;
			clickbtnSaddle.gameObject.active = false;
			clickbtnShoe.gameObject.active = false;
			clickbtnWhip.gameObject.active = false;
			clickbtnPay.gameObject.active = false;
            if (shiftHorseObj.IsToLevel())
            {
                textUnlockInfo.gameObject.active = false;
                textUnlockBackground.active = false;
            }
		}
		else
		{
			clickbtnPayHorse.gameObject.active = false;
			oPayHorseParentUI.SetActiveRecursively(false);
			oUpdateEquipIconParent.SetActiveRecursively(true);
			clickbtnRein.gameObject.active = true;
			clickbtnSaddle.gameObject.active = true;
			clickbtnShoe.gameObject.active = true;
			clickbtnWhip.gameObject.active = true;
			clickbtnPay.gameObject.active = true;
		}
		
	}
	
	/// <summary>
	/// Shows how much each stat changed after an upgrade, using the current equipName, and hides
	/// the labels again 0.3 s later through the named Invoke.
	/// </summary>
	void ShowUpdateOFF()
	{
		PowerOFF.guiText.text = shiftHorseObj.GetEquipPowerOFFValue(equipName);
		SpeedOFF.guiText.text = shiftHorseObj.GetEquipSpeedOFFValue(equipName);
		StaminaOFF.guiText.text = shiftHorseObj.GetEquipStaminaOFFValue(equipName);
        Debug.Log("trace--PowerOFF--" + PowerOFF.guiText.text + "--speed--" + SpeedOFF.guiText.text + "--StaminaOFF--" + StaminaOFF.guiText.text);
		PowerOFF.gameObject.active = true;
		SpeedOFF.gameObject.active = true;
		StaminaOFF.gameObject.active = true;
		
		Invoke("DisableOFFObject", 0.3f);
		
	}

	void DisableOFFObject()
	{
		PowerOFF.gameObject.active = false;
		SpeedOFF.gameObject.active = false;
		StaminaOFF.gameObject.active = false;
	}


    /// <summary>
    /// Runs every frame from Update, so the locked horse 2 label always shows what
    /// CFileData.GetOfferTime returns at that moment.
    /// </summary>
    void RealityShowOfferTime()
    {
        if (!CFileData.bShowOfferTime)
        {
            return;
        }
        if (!CFileData.arrbHorseUnlock[shiftHorseObj.GetRealityHorseID()] && shiftHorseObj.GetRealityHorseID() == 2 && CFileData.bShowOfferTime)
        {
            textUnlockInfo.text = CFileData.GetOfferTime();
        }
    }
	// Update is called once per frame
	
	void Update () {
        // While the video ad screen is up, nothing runs here: no refresh, no camera or door
        // update, no back key.
        if(DynamicLoadUI.bShowVideoADUI)
            return;
        if (bShow)
        {
            ShiftEquipUpOrPayHorse();
            SetHorseInformation();
            ShiftHorseOp.GetInstance().SetOpenDoorFlag();
            bShow = false;
            CFileData.g_euHorseSound = EuPlaySoundInStable.enum_horse_play_sound_yes;
        }
        // Runs every frame the ad screen isn't up, so ShiftHorseOp can move the camera and door
        // over time.
        ShiftHorseOp.GetInstance().UpdateCameraPosAndDoor();   
        RealityShowOfferTime();
        // The Android back key follows the same path as the Back button, including the ShiftUI
        // gate.
        if (InputAndroidEscape())
        {
            DealBack();
        }
    }

    /// <summary>
    /// Attaches a ClickButton to each child of objOperateUiParent whose name matches, and tags it
    /// with the UI_Sign that the three callbacks below switch on. Names are compared exactly, and
    /// children with other names are ignored.
    /// </summary>
    public override void findTransform()
    {
        String strBack = "back";
        String strLeft = "left";
        String strRight = "right";
        String strStore = "store";
        String strDailytask = "dailytask";
        String strPay = "pay";
        String strShoe = "shoe";
        String strRein = "rein";
        String strSaddle = "saddle";
        String strWhip = "whip";
        String strPayHorse = "payHorse";
        foreach (Transform child in objOperateUiParent.GetComponent<Transform>())
        {
            if (strBack.Equals(child.gameObject.name)) //传前面字符串--》防止对象的mane跟NULL的时候出现异常
            {
                clickbtnBack = child.gameObject.AddComponent<ClickButton>();
                clickbtnBack.m_iSign = UI_Sign.UPDATE_HORSE_UI_BACK;
                commonClickSet(clickbtnBack);
            }
            else if (strLeft.Equals(child.gameObject.name))
            {
                clickbtnLeft = child.gameObject.AddComponent<ClickButton>();
                clickbtnLeft.m_iSign = UI_Sign.UPDATE_HORSE_UI_LEFT;
                commonClickSet(clickbtnLeft);
            }
            else if (strRight.Equals(child.gameObject.name))
            {
                clickbtnRight = child.gameObject.AddComponent<ClickButton>();
                clickbtnRight.m_iSign = UI_Sign.UPDATE_HORSE_UI_RIGHT;
                commonClickSet(clickbtnRight);
            }
            else if (strStore.Equals(child.gameObject.name))
            {
                clickbtnStore = child.gameObject.AddComponent<ClickButton>();
                clickbtnStore.m_iSign = UI_Sign.UPDATE_HORSE_UI_STORE;
                commonClickSet(clickbtnStore);
            }
            else if (strDailytask.Equals(child.gameObject.name))
            {
                clickbtnDailytask = child.gameObject.AddComponent<ClickButton>();
                clickbtnDailytask.m_iSign = UI_Sign.UPDATE_HORSE_UI_DAILYTASK;
                commonClickSet(clickbtnDailytask);
            }
            else if (strPay.Equals(child.gameObject.name))
            {
                clickbtnPay = child.gameObject.AddComponent<ClickButton>();
                clickbtnPay.m_iSign = UI_Sign.UPDATE_HORSE_UI_PAY;
                commonClickSet(clickbtnPay);
            }
            else if (strShoe.Equals(child.gameObject.name))
            {
                clickbtnShoe = child.gameObject.AddComponent<ClickButton>();
                clickbtnShoe.m_iSign = UI_Sign.UPDATE_HORSE_UI_SHOE;
                commonClickSet(clickbtnShoe);
            }
            else if (strRein.Equals(child.gameObject.name))
            {
                clickbtnRein = child.gameObject.AddComponent<ClickButton>();
                clickbtnRein.m_iSign = UI_Sign.UPDATE_HORSE_UI_REIN;
                commonClickSet(clickbtnRein);
            }
            else if (strSaddle.Equals(child.gameObject.name))
            {
                clickbtnSaddle = child.gameObject.AddComponent<ClickButton>();
                clickbtnSaddle.m_iSign = UI_Sign.UPDATE_HORSE_UI_SADDLE;
                commonClickSet(clickbtnSaddle);
            }
            else if (strWhip.Equals(child.gameObject.name))
            {
                clickbtnWhip = child.gameObject.AddComponent<ClickButton>();
                clickbtnWhip.m_iSign = UI_Sign.UPDATE_HORSE_UI_WHIP;
                commonClickSet(clickbtnWhip);
            }
            else if (strPayHorse.Equals(child.gameObject.name))
            {
                clickbtnPayHorse = child.gameObject.AddComponent<ClickButton>();
                clickbtnPayHorse.m_iSign = UI_Sign.SHOP_WITH_HORSE_UI_PAY;
                commonClickSet(clickbtnPayHorse);
            }
            else if ("videoad".Equals(child.gameObject.name))
            {
                clickbtnVideoAD = child.gameObject.AddComponent<ClickButton>();
                clickbtnVideoAD.m_iSign = UI_Sign.VIDEO_AD;
                commonClickSet(clickbtnVideoAD);
            }
        }

        // Needs a child named "g" and a child named "videoad"; if either is missing, these lines
        // throw because of a null reference.
        objVideoAdLight = objOperateUiParent.transform.FindChild("g").gameObject;
        clickbtnVideoAD.GetComponent<VideoBtn>().Init(objVideoAdLight);

        RefreshVideoBtnStatus();

        // On platforms without the video button, both objects are destroyed. Unity's overloaded
        // null check then treats the destroyed component as null, so RefreshVideoBtnStatus skips
        // it.
        if (!Platform.IsShowVideoBtn())
        {
            objVideoAdLight.SetActiveRecursively(false);
            Destroy(objVideoAdLight);
            clickbtnVideoAD.gameObject.SetActiveRecursively(false);
            Destroy(clickbtnVideoAD.gameObject);
        }
    }

    private void commonClickSet(ClickButton btn)
    {
        commonClickBtnDelegateSet(btn);
    }

    /// <summary>
    /// Public so other code can update the video button after ad availability changes; it does
    /// nothing while the button is absent.
    /// </summary>
    public void RefreshVideoBtnStatus()
    {
        if (clickbtnVideoAD != null)
        {
            clickbtnVideoAD.GetComponent<VideoBtn>().RefreshBunStatus();
        }
    }

	/// <summary>
	/// Sets the given equipment button back to the unselected texture; a value outside the four
	/// equipment cases does nothing.
	/// </summary>
	void CancelSelectedTexture(EQUIP_NAME equip)
	{
		switch(equip)
		{
			case EQUIP_NAME.enum_equip_rein:
			clickbtnRein.guiTexture.texture = textureNoSelect;
			break;
			case EQUIP_NAME.enum_equip_saddle:
			clickbtnSaddle.guiTexture.texture = textureNoSelect;
			break;
			case EQUIP_NAME.enum_equip_shoe:
			clickbtnShoe.guiTexture.texture = textureNoSelect;
			break;
			case EQUIP_NAME.enum_equip_whip:
			clickbtnWhip.guiTexture.texture = textureNoSelect;
			break;
		}
	}
	
	/// <summary>
	/// Mirror of CancelSelectedTexture: highlights the given equipment button.
	/// </summary>
	void SelectedTexture(EQUIP_NAME equip)
	{
		switch(equip)
		{
			case EQUIP_NAME.enum_equip_rein:
			clickbtnRein.guiTexture.texture = textureSelect;
			break;
			case EQUIP_NAME.enum_equip_saddle:
			clickbtnSaddle.guiTexture.texture = textureSelect;
			break;
			case EQUIP_NAME.enum_equip_shoe:
			clickbtnShoe.guiTexture.texture = textureSelect;
			break;
			case EQUIP_NAME.enum_equip_whip:
			clickbtnWhip.guiTexture.texture = textureSelect;
			break;
		}
	}

    /// <summary>
    /// Press-down handler: returning false rejects the press. All presses are rejected while the UI
    /// is locked by a screen change or the ad screen is up. Left or right is rejected when no horse
    /// lies on that side. The video button is accepted only while an ad is ready.
    /// </summary>
    public override bool commonTouchButton(BaseButton baseObj)
    {
		if (ShiftUiWithBackground.g_bLockUI || DynamicLoadUI.bShowVideoADUI)
        {
            return false;
        }
        switch (baseObj.m_iSign)
        {
            case UI_Sign.UPDATE_HORSE_UI_BACK:    //back
                break;
            case UI_Sign.UPDATE_HORSE_UI_STORE:    //store
                break;
            case UI_Sign.UPDATE_HORSE_UI_DAILYTASK:    //dailytask
                break;
			case UI_Sign.UPDATE_HORSE_UI_LEFT:    
			if (!shiftHorseObj.IsLeft())
			{
				return false;
			}
				break;
			case UI_Sign.UPDATE_HORSE_UI_RIGHT:    
			if (!shiftHorseObj.IsRight())
			{
				return false;
			}
				break;
			case UI_Sign.UPDATE_HORSE_UI_REIN:    
				// The old highlight is cleared before equipName changes, because
				// CancelSelectedTexture needs the previous value.
				CancelSelectedTexture(equipName);
				equipName = EQUIP_NAME.enum_equip_rein;
				clickbtnRein.guiTexture.texture = textureSelect;
                // The pressed look is applied to the button's child transforms and undone by
                // BtnUpState in commonLeaveButton.
                ButtonUpDownState.BtnDownState(childOfRein, 3, false, clickbtnRein.guiTexture.pixelInset.x, clickbtnRein.guiTexture.pixelInset.y, true);
				break;
			case UI_Sign.UPDATE_HORSE_UI_SHOE:     
				CancelSelectedTexture(equipName);
				equipName = EQUIP_NAME.enum_equip_shoe;
				clickbtnShoe.guiTexture.texture = textureSelect;
				ButtonUpDownState.BtnDownState(childOfShoe, 3, false, clickbtnShoe.guiTexture.pixelInset.x, clickbtnShoe.guiTexture.pixelInset.y, true);
				break;
			case UI_Sign.UPDATE_HORSE_UI_SADDLE:     
				CancelSelectedTexture(equipName);
				equipName = EQUIP_NAME.enum_equip_saddle;
				clickbtnSaddle.guiTexture.texture = textureSelect;
				ButtonUpDownState.BtnDownState(childOfSaddle, 3, false, clickbtnSaddle.guiTexture.pixelInset.x, clickbtnSaddle.guiTexture.pixelInset.y, true);
            	break;
			case UI_Sign.UPDATE_HORSE_UI_WHIP:     
				CancelSelectedTexture(equipName);
				equipName = EQUIP_NAME.enum_equip_whip;
				clickbtnWhip.guiTexture.texture = textureSelect;
				ButtonUpDownState.BtnDownState(childOfWhip, 3, false, clickbtnWhip.guiTexture.pixelInset.x, clickbtnWhip.guiTexture.pixelInset.y, true);
            	break;
			case UI_Sign.UPDATE_HORSE_UI_PAY:
                ButtonUpDownState.DownStateOfText(textPay);
                // The coin icon is given its pressed scale; commonLeaveButton restores the normal
                // scale.
                oSmallCoinFlag.transform.localScale = downSmallCoinFlagScale;
				break;
            case UI_Sign.SHOP_WITH_HORSE_UI_PAY:
                ButtonUpDownState.DownStateOfText(textHorsePrice);
                oPayHorseSmallCoinFlag.transform.localScale = downSmallCoinFlagScale;
                break;
            case UI_Sign.VIDEO_AD:
                return Platform.g_bAdIsReady;
        }
        return true;
    }
    public override void commonDragButton(BaseButton baseObj)
    {
        switch (baseObj.m_iSign)
        {
            default:
                break;
        }
    }

    /// <summary>
    /// Goes through ShiftUI, so a press is ignored while a screen change is already under way.
    /// </summary>
    void DealBack()
    {
        ShiftUI("EnableBack");
    }

    /// <summary>
    /// Release handler: it plays a page-turn sound for left and right and a button sound for every
    /// other button, then carries out the action.
    /// </summary>
    public override void commonClickButton(BaseButton baseObj)
    {
        if ((baseObj.m_iSign == UI_Sign.UPDATE_HORSE_UI_RIGHT) || (baseObj.m_iSign == UI_Sign.UPDATE_HORSE_UI_LEFT))
        {
            m_oAudio.PlaySound(EuAudioType.enum_type_turn_page);
        }
        else
        {
            m_oAudio.PlaySound(EuAudioType.enum_type_btn_stone);
        }
        switch (baseObj.m_iSign)
        {
            case UI_Sign.UPDATE_HORSE_UI_BACK:
                DealBack();
                break;
            case UI_Sign.UPDATE_HORSE_UI_STORE:
                ShiftUI("EnableStore");
                break;
            case UI_Sign.UPDATE_HORSE_UI_LEFT:    //left
            // bShow makes Update also refresh and open the door on the next frame. Stats are
            // redrawn after 0.5 s, presumably once the camera has moved.
            shiftHorseObj.Left();
            bShow = true;
            ShiftRequireUpEuip();
            Invoke("SetHorseInformation", 0.5f);
			ShiftEquipUpOrPayHorse();
            break;
            case UI_Sign.UPDATE_HORSE_UI_RIGHT:    //right
            shiftHorseObj.Right();
            bShow = true;
            // Both horse switches reach the same state; the right branch just schedules the
            // delayed redraw before moving the highlight.
            Invoke("SetHorseInformation", 0.5f);
			ShiftRequireUpEuip();
			ShiftEquipUpOrPayHorse();
            break;
			case UI_Sign.UPDATE_HORSE_UI_REIN:    
			// Tapping an equipment button only changes equipName in commonTouchButton; the redraw
			// here updates the cost and level text for the new choice.
			ShiftEquipUpOrPayHorse();
            SetHorseInformation();
            break;
			case UI_Sign.UPDATE_HORSE_UI_SHOE:     
			ShiftEquipUpOrPayHorse();
            SetHorseInformation();
            break;
			case UI_Sign.UPDATE_HORSE_UI_SADDLE:     
			ShiftEquipUpOrPayHorse();
            SetHorseInformation();
            break;
			case UI_Sign.UPDATE_HORSE_UI_WHIP:     
			ShiftEquipUpOrPayHorse();
            SetHorseInformation();
            break;
			case UI_Sign.UPDATE_HORSE_UI_PAY:
			// If coins run short, the shop opens with this screen recorded as its previous screen,
			// and this screen is hidden.
			RES_MSG resUpdate = shiftHorseObj.IsFinishUpdateEquip(equipName);
			if(resUpdate == RES_MSG.enum_coin_not_enough)
			{
                DynamicLoadUI.euShopPriviourUI = EuEnableUI.enum_ui_update_horse;
                DynamicLoadUI.instance.ActiveShopWithDollarUI();
                DynamicLoadUI.instance.InactiveUpdateHorseUI();
            }
			else if(RES_MSG.enum_success == resUpdate)
			{
                // A successful upgrade bumps and saves today's upgrade count, and saves the
                // tutorial flag once. The break inside this branch leaves the switch, so the
                // remark clear below is scheduled only for results other than success.
                CFileData.nTodayUpdateEquipTimes++;
                CFileData.SaveTodayUpdateEquipTimes();
                if (!CFileData.bCompleteEquipUpTutorial)
                {
                    CFileData.SaveCompleteEquipUpTutorial();
                }
                ShiftEquipUpOrPayHorse();
	            // The redraw comes before ShowUpdateOFF because SetHorseInformation hides the
	            // stat-change labels.
	            SetHorseInformation();
				ShowUpdateOFF();
                m_oAudio.PlaySound(EuAudioType.enum_type_update_equip_success);
                break;
      		}
			Invoke("ClearDisplayRemark", 1.0f);
            break;
			case UI_Sign.SHOP_WITH_HORSE_UI_PAY:     //payHorse
				// On success, return skips the prompt clear and only redraws. For other results,
				// textRemark is cleared again after 1 s through the named ClearBuyPrompt.
				switch(shiftHorseObj.UnlockHorse())
				{
					case(RES_MSG.enum_have_deal):
						textRemark.text = "k  n";
					break;
					case(RES_MSG.enum_coin_not_enough):
                        DynamicLoadUI.euShopPriviourUI = EuEnableUI.enum_ui_update_horse;
                        DynamicLoadUI.instance.ActiveShopWithDollarUI();
                        // Here only this object is deactivated, while the upgrade path above hides
                        // the screen through DynamicLoadUI.
                        base.gameObject.SetActiveRecursively(false);
						break;
					case(RES_MSG.enum_level_not_enough):
					    textRemark.text = "";
						break;
					case(RES_MSG.enum_success):
						ShiftEquipUpOrPayHorse();
						SetHorseInformation();
						return;
				}
				Invoke("ClearBuyPrompt", 1.0f);
                break;
            case UI_Sign.UPDATE_HORSE_UI_DAILYTASK:
                break;
            case UI_Sign.VIDEO_AD:
                // The ad plays only if it is still ready at release, and the ad screen records
                // this screen as the one beneath it.
                if (Platform.g_bAdIsReady)
                {
                    Platform.PlayAd();
                    DynamicLoadUI.euBelowVideoAdUI = EuEnableUI.enum_ui_update_horse;
                }
                break;            
        }
    }
    private void RefreshUI()
    {
        gameObject.SetActiveRecursively(false);
        bShow = true;
        DynamicLoadUI.instance.ActiveUpdateHorseUI();
    }
    
    void ClearBuyPrompt()
    {
    	textRemark.text = string.Empty;
	}

	/// <summary>
	/// Each arrow button is shown only when ShiftHorseOp reports a horse on that side.
	/// </summary>
	void DisableLeftOrRightButton()
	{
        clickbtnLeft.gameObject.active = ShiftHorseOp.GetInstance().IsShowLeftBtn();
        clickbtnRight.gameObject.active = ShiftHorseOp.GetInstance().IsShowRightBtnShop();
	}

    /// <summary>
    /// Starts a screen change: it locks input, sets the start time, shows the black background,
    /// then calls the named method 0.5 s later. g_bEnableShift is cleared so repeated presses don't
    /// queue more changes; other code must set it again. Because Invoke uses the string name,
    /// renaming EnableBack or EnableStore breaks this silently.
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

    /// <summary>
    /// Hides this screen and shows the screen named by emBackUI, resetting the camera and flagging
    /// a data refresh when returning to the main screen; other values show no screen. The stable's
    /// unlock data is reordered in every case.
    /// </summary>
    private void EnableBack()
    {
        DynamicLoadUI.instance.InactiveUpdateHorseUI();
        switch (emBackUI)
        {
            case EuEnableUI.enum_ui_main:
                shiftHorseObj.ResetCameraToNearHorseOfPlayer();
                UiMain.bRefreshData = true;
                DynamicLoadUI.instance.ActiveMainUI();
                break;
            case EuEnableUI.enum_ui_dailytask:
                UIDailyTask.bRefresh = true;
                DynamicLoadUI.instance.ActiveDailyTaskUI();
                break;

        }
        CloneHorseInStable.instance.MoveUnlockHorseDataToTop();
    }
    /// <summary>
    /// Records this screen as the shop's previous screen so the shop can return here.
    /// </summary>
    private void EnableStore()
    {
        DynamicLoadUI.euShopPriviourUI = EuEnableUI.enum_ui_update_horse;
        DynamicLoadUI.instance.InactiveUpdateHorseUI();
        DynamicLoadUI.instance.ActiveShopWithDollarUI();
    }

	void ClearDisplayRemark()
	{
		textRemark.text = string.Empty;
	}
    
    /// <summary>
    /// Release-off handler that undoes the pressed look set in commonTouchButton for the equipment,
    /// pay and purchase buttons; the other buttons had no pressed look.
    /// </summary>
    public override void commonLeaveButton(BaseButton baseObj)
    {
        switch (baseObj.m_iSign)
        {
            case UI_Sign.UPDATE_HORSE_UI_BACK:
                break;
            case UI_Sign.UPDATE_HORSE_UI_STORE:
                break;
            case UI_Sign.UPDATE_HORSE_UI_DAILYTASK:
                break;
            case UI_Sign.UPDATE_HORSE_UI_LEFT:
                break;
            case UI_Sign.UPDATE_HORSE_UI_RIGHT:
                break;
            case UI_Sign.UPDATE_HORSE_UI_REIN:
				ButtonUpDownState.BtnUpState(childOfRein, true);
                break;
            case UI_Sign.UPDATE_HORSE_UI_SHOE:
				ButtonUpDownState.BtnUpState(childOfShoe, true);
                break;
            case UI_Sign.UPDATE_HORSE_UI_SADDLE:
				ButtonUpDownState.BtnUpState(childOfSaddle, true);
                break;
            case UI_Sign.UPDATE_HORSE_UI_WHIP:
				ButtonUpDownState.BtnUpState(childOfWhip, true);
                break;
			case UI_Sign.UPDATE_HORSE_UI_PAY:
                ButtonUpDownState.UpStateOfText(textPay);
                oSmallCoinFlag.transform.localScale = oriSmallCoinFlagScale;
                break;
			case UI_Sign.SHOP_WITH_HORSE_UI_PAY:
                ButtonUpDownState.UpStateOfText(textHorsePrice);
                oPayHorseSmallCoinFlag.transform.localScale = oriSmallCoinFlagScale;
                break;
        }
    }

    /// <summary>
    /// Public entry that redraws the layout and all values at once, for callers outside this class.
    /// </summary>
    public void RefreshData()
    {
        ShiftEquipUpOrPayHorse();
        SetHorseInformation();
    }

    /// <summary>
    /// Writes fixed label texts at startup; the child paths must match the hierarchy exactly, or
    /// Find returns null and GetComponent throws.
    /// </summary>
    void OnChinesization()
    {
        base.transform.Find("UpdateHorseUiShow/textStamina").GetComponent<GUIText>().text = "耐力:";
        base.transform.Find("UpdateHorseUiShow/textPower").GetComponent<GUIText>().text = "力量:";
        base.transform.Find("UpdateHorseUiShow/textSpeed").GetComponent<GUIText>().text = "速度:";
        base.transform.Find("UpdateHorseUiShow/equipUpIcon/equip level up").GetComponent<GUIText>().text = "级别提升";
    }
}
