/*
 * Runs the tool shop screen. findTransform adds a ClickButton with a UI_Sign to each named child
 * of objShopWithToolUiOpParent, and the inherited touch, click and leave handlers then switch on
 * that sign. Buying a tool checks the CGameData coin total against arrToolPrice. With too few
 * coins the dollar shop replaces this screen; otherwise a confirm screen opens and receives this
 * object as its IRewardCallBack, with SaveRewardData taking the coins and adding the tool. Static
 * flags on DynamicLoadUI, RewardConfirmUI and ShiftUiWithBackground block input while other
 * overlays are up or a screen change is running. Going back shows a background and, half a second
 * later, BackTOPriviousUi opens the screen stored in DynamicLoadUI.euShopPriviourUI.
 */
using UnityEngine;

public class ShopWithToolUI : UI_Logic, IRewardCallBack
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy only while it still refers to this object, so
    /// destroying an older shop does not null out a newer one.
    /// </summary>
    public static ShopWithToolUI instance;
    private CAudio m_oAudio; //声音实例
    public GameObject objShopWithToolUiOpParent;
    public GUIText textCoinLessTip;
    public Texture textureSelectOffertime;
    public Texture textureNoSelectOffertime;
    public GameObject oOfferLight;
    public GUIText textOfTime;
    public GUIText textOfCoin;//文本数字
    public GUIText textOfHorse;
    public GUIText textOfAddSpeedCount;
    public GUIText textOfShieldCount;
    public GUIText textOfAutoJumpCount;
    private ClickButton clickbtnBack;
    private ClickButton clickbtnDailytask;
    private ClickButton clickbtnStore;
    private ClickButton clickbtnCoin;//"store with coin"part
    private ClickButton clickbtnHorse;//"store with horse"part
    private ClickButton clickbtnOffertime;
    private ClickButton clickbtnAddSpeed;
    private ClickButton clickbtnShield;
    private ClickButton clickbtnAutoJump;
    private ClickButton clickbtnVideoAD;//check-ad

    private GameObject objVideoAdLight;//去广告按钮所在的平面
    private CGameData gameDataObj;//游戏数据管理实例对象
    public GUIText textCoin;
    public GUIText textStar;
    /// <summary>
    /// Prices by tool index: 0 add speed, 1 shield, 2 auto jump, the same indexes BuyTool and
    /// SaveRewardData use. It is static so StoreInGamingUI charges the same amounts; for example a
    /// shield costs arrToolPrice[1] = 1250 coins.
    /// </summary>
    public static int[] arrToolPrice = new int[3] { 750, 1250, 1000 };
    /// <summary>
    /// Coin amounts that BuyCoin adds for indexes 0 to 5; BuyCoin ignores any index outside that
    /// range.
    /// </summary>
    int[] arrCoin = new int[6] { 5000, 13800, 30000, 65000, 175000, 375000 };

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


    void Start()
    {
        m_oAudio = CUIScenceAudio.instance;
        Init();
        gameDataObj = CGameData.GetInstance();
        // The offer-time button, its text and its light are destroyed when the offer is off, and
        // both fields are nulled. Update, DealBack, RefreshUI and ResetClickbtnOfferTime test
        // clickbtnOffertime for null and so skip the offer-time work from then on.
        if (!CFileData.bShowOfferTime && clickbtnOffertime != null)
        {
            clickbtnOffertime.gameObject.SetActiveRecursively(false);
            textOfTime.text = string.Empty;
            textOfTime.gameObject.active = false;
            Destroy(clickbtnOffertime.gameObject);
            clickbtnOffertime = null;
            oOfferLight.active = false;
            Destroy(oOfferLight);
            oOfferLight = null;
        }
        RefreshUI();
        OnChinesization();
        Debug.Log("sasa--ShopWithToolUI--Start");
    }


    void Update()
    {
        // While the offer-time or video ad overlay is up, or a reward confirm is pending, the
        // whole update is skipped, so the timer text stops refreshing and escape does nothing
        // here.
        if (DynamicLoadUI.bShowOffertimeUI || RewardConfirmUI.bWaitClaimReward || DynamicLoadUI.bShowVideoADUI)
        {
            return;
        }
        //配合UI本身画面重绘机制来实时更新文本显示
        if (CFileData.bShowOfferTime)
        {
            // Rewrites the countdown text every frame from CFileData.CheckOfferTime.
            textOfTime.text = CFileData.CheckOfferTime();
        }
        if (UiOfferTime.bCancel && clickbtnOffertime != null)
        {
            UiOfferTime.bCancel = false;
        }
        // The Android back key takes the same path as the back button.
        if (InputAndroidEscape())
        {
            DealBack();
        }
    }
    /// <summary>
    /// Plays the hide animations on the offer-time button and its text if that button still exists,
    /// then asks ShiftUI to call BackTOPriviousUi after its delay.
    /// </summary>
    void DealBack()
    {
        if (clickbtnOffertime != null)
        {
            clickbtnOffertime.animation.Play("OfferTimeUpUI");
            textOfTime.animation.Play("OfferTimeUpText");
            oOfferLight.active = false;
        }
        ShiftUI("BackTOPriviousUi");
    }

    /// <summary>
    /// Public so other screens can update just the coin label; it relies on gameDataObj, which
    /// Start assigns.
    /// </summary>
    public void RefreshCoinCount()
    {
        textCoin.text = gameDataObj.ShowCoin();
    }

    /// <summary>
    /// Rebuilds the coin, star and three tool-count labels from CGameData and CFileData. It removes
    /// the offer-time button in the same way as Start once the offer has ended, and turns off
    /// horseAnimationInStable.bPlaySound, which BackTOPriviousUi turns back on when leaving.
    /// </summary>
    public void RefreshUI()
    {
        RefreshCoinCount();
        textStar.text = gameDataObj.ShowStar();
        textOfAddSpeedCount.text = "n  o: " + CFileData.iToolAddSpeedCount.ToString();
        textOfAutoJumpCount.text = "n  o: " + CFileData.iToolAutoJumpCount.ToString();
        textOfShieldCount.text = "n  o: " + CFileData.iToolShieldCount.ToString();

        if (!CFileData.bShowOfferTime && clickbtnOffertime != null)
        {
            clickbtnOffertime.gameObject.SetActiveRecursively(false);
            textOfTime.text = string.Empty;
            textOfTime.gameObject.active = false;
            Destroy(clickbtnOffertime.gameObject);
            clickbtnOffertime = null;
            oOfferLight.active = false;
            Destroy(oOfferLight);
            oOfferLight = null;
        }
        horseAnimationInStable.bPlaySound = false;
    }

    /// <summary>
    /// Needs the null check because Start or RefreshUI may destroy the button before this delayed
    /// call arrives.
    /// </summary>
    void ResetClickbtnOfferTime()
    {
        if (clickbtnOffertime != null)
        {
            clickbtnOffertime.ResetRect();
        }
    }
    //功能：完成对该场景中可点击对象集合的赋值;
    public override void findTransform()
    {
        string btnBackStr = "back";
        string btnDailytaskStr = "dailytask";
        string btnStoreStr = "store";
        string btnCoinStr = "coin";
        string btnHorseStr = "horse";
        string btnOffertimeStr = "offertime";
        string btnAddSpeed = "toolAddSpeed";
        string btnShield = "toolShield";
        string btnAutoJump = "toolAutoJump";
        foreach (Transform child in objShopWithToolUiOpParent.GetComponent<Transform>())
        {
            if (btnBackStr.Equals(child.gameObject.name))
            {
                clickbtnBack = child.gameObject.AddComponent<ClickButton>();
                clickbtnBack.m_iSign = UI_Sign.SHOP_WITH_DOLLAR_UI_BACK;
                commonClickSet(clickbtnBack);
            }
            else if (btnDailytaskStr.Equals(child.gameObject.name))
            {
                clickbtnDailytask = child.gameObject.AddComponent<ClickButton>();
                clickbtnDailytask.m_iSign = UI_Sign.SHOP_WITH_DOLLAR_UI_DAILYTASK;
                commonClickSet(clickbtnDailytask);
            }
            else if (btnStoreStr.Equals(child.gameObject.name))
            {
                clickbtnStore = child.gameObject.AddComponent<ClickButton>();
                clickbtnStore.m_iSign = UI_Sign.SHOP_WITH_DOLLAR_UI_STORE;
                commonClickSet(clickbtnStore);
            }
            else if (btnCoinStr.Equals(child.gameObject.name))
            {
                clickbtnCoin = child.gameObject.AddComponent<ClickButton>();
                clickbtnCoin.m_iSign = UI_Sign.SHOP_WITH_DOLLAR_UI_COIN;
                commonClickSet(clickbtnCoin);
            }
            else if (btnHorseStr.Equals(child.gameObject.name))
            {
                clickbtnHorse = child.gameObject.AddComponent<ClickButton>();
                clickbtnHorse.m_iSign = UI_Sign.SHOP_WITH_DOLLAR_UI_TOOL;
                commonClickSet(clickbtnHorse);
            }
            else if (btnOffertimeStr.Equals(child.gameObject.name))
            {
                clickbtnOffertime = child.gameObject.AddComponent<ClickButton>();
                clickbtnOffertime.m_iSign = UI_Sign.SHOP_WITH_DOLLAR_UI_OFFERTIME;
                commonClickSet(clickbtnOffertime);
                // Runs the rect reset one second later through Invoke, which calls the method by
                // its name string.
                Invoke("ResetClickbtnOfferTime", 1.0f);
            }
            else if (btnAddSpeed.Equals(child.gameObject.name))
            {
                clickbtnAddSpeed = child.gameObject.AddComponent<ClickButton>();
                clickbtnAddSpeed.m_iSign = UI_Sign.SHOP_WITH_TOOL_UI_ADDSPEED;
                commonClickSet(clickbtnAddSpeed);
            }
            else if (btnShield.Equals(child.gameObject.name))
            {
                clickbtnShield = child.gameObject.AddComponent<ClickButton>();
                clickbtnShield.m_iSign = UI_Sign.SHOP_WITH_TOOL_UI_SHIELD;
                commonClickSet(clickbtnShield);
            }
            else if (btnAutoJump.Equals(child.gameObject.name))
            {
                clickbtnAutoJump = child.gameObject.AddComponent<ClickButton>();
                clickbtnAutoJump.m_iSign = UI_Sign.SHOP_WITH_TOOL_UI_AUTOJUMP;
                commonClickSet(clickbtnAutoJump);
            }
            else if ("videoad".Equals(child.gameObject.name))
            {
                clickbtnVideoAD = child.gameObject.AddComponent<ClickButton>();
                clickbtnVideoAD.m_iSign = UI_Sign.VIDEO_AD;
                commonClickSet(clickbtnVideoAD);
            }
        }

        // This lookup and the VideoBtn call run after the loop and expect children named "g" and
        // "videoad" to exist; VideoBtn receives the light object before its status is refreshed.
        objVideoAdLight = objShopWithToolUiOpParent.transform.FindChild("g").gameObject;
        clickbtnVideoAD.GetComponent<VideoBtn>().Init(objVideoAdLight);
        RefreshVideoBtnStatus();
        // When the platform does not show video ads, the light and the ad button are deactivated
        // and destroyed after VideoBtn has already been initialised.
        if (!Platform.IsShowVideoBtn())
        {
            objVideoAdLight.SetActiveRecursively(false);
            Destroy(objVideoAdLight);
            clickbtnVideoAD.gameObject.SetActiveRecursively(false);
            Destroy(clickbtnVideoAD.gameObject);
        }
    }

    /// <summary>
    /// Skips the refresh when findTransform found no "videoad" child.
    /// </summary>
    public void RefreshVideoBtnStatus()
    {
        if (clickbtnVideoAD != null)
            clickbtnVideoAD.GetComponent<VideoBtn>().RefreshBunStatus();
    }

    void commonClickSet(ClickButton btn)
    {
        commonClickBtnDelegateSet(btn);
    }
    //功能：重载父类方法commonTouchButton(BaseButton baseObj)
    //对于 touch button 进行设置。
    public override bool commonTouchButton(BaseButton baseObj)
    {
        if (ShiftUiWithBackground.g_bLockUI || DynamicLoadUI.bShowOffertimeUI || RewardConfirmUI.bWaitClaimReward || DynamicLoadUI.bShowVideoADUI)
        {
            return false;
        }
        switch (baseObj.m_iSign)
        {
            case UI_Sign.SHOP_WITH_DOLLAR_UI_BACK:
                return true;
            case UI_Sign.SHOP_WITH_DOLLAR_UI_STORE:
                return true;
            case UI_Sign.SHOP_WITH_DOLLAR_UI_DAILYTASK:
                return true;
            case UI_Sign.SHOP_WITH_DOLLAR_UI_COIN://文字变色
                ButtonUpDownState.DownStateOfText(textOfCoin);
                return true;
            case UI_Sign.SHOP_WITH_DOLLAR_UI_TOOL:
                ButtonUpDownState.DownStateOfText(textOfHorse);
                return true;
            case UI_Sign.SHOP_WITH_DOLLAR_UI_OFFERTIME:
                clickbtnOffertime.guiTexture.texture = textureSelectOffertime;
                ButtonUpDownState.DownStateOfText(textOfTime);
                return true;
            case UI_Sign.SHOP_WITH_TOOL_UI_ADDSPEED://BuyAddSpeed
                return true;
            case UI_Sign.SHOP_WITH_TOOL_UI_SHIELD://BuyShield
                return true;
            case UI_Sign.SHOP_WITH_TOOL_UI_AUTOJUMP://BuyAutoJump
                return true;
            case UI_Sign.VIDEO_AD://BuyVideoAd
                // Ad touches are accepted only while Platform reports an ad is ready;
                // commonClickButton checks the same flag again before playing.
                return Platform.g_bAdIsReady;
        }
        return true;
    }
    //功能：重载父类方法commonDragButton(BaseButton baseObj)
    //对于 drag button 进行设置。
    public override void commonDragButton(BaseButton baseObj)
    {
    }

    /// <summary>
    /// Refreshes the dollar shop if it already exists, then shows it and hides this screen. The
    /// store and coin buttons run it through Invoke with a 0.1 second delay.
    /// </summary>
    void ShiftToCoinUI()
    {
        if (ShopWithDollarUi.instance != null)
        {
            ShopWithDollarUi.instance.RefreshUI();
        }
        DynamicLoadUI.instance.ActiveShopWithDollarUI();
        DynamicLoadUI.instance.InactiveShopWithToolUI();
    }

    //功能：重载父类方法commonClickButton(BaseButton baseObj)
    //按下按钮
    public override void commonClickButton(BaseButton baseObj)
    {
        if (baseObj.m_iSign >= UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_ONE && baseObj.m_iSign <= UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_SIX)
        {
            m_oAudio.PlaySound(EuAudioType.enum_type_btn_wood);
        }
        else
        {
            m_oAudio.PlaySound(EuAudioType.enum_type_btn_stone);
        }
        switch (baseObj.m_iSign)
        {
            case UI_Sign.SHOP_WITH_DOLLAR_UI_BACK://返回
                DealBack();
                break;
            case UI_Sign.SHOP_WITH_DOLLAR_UI_STORE://砖石类
                Invoke("ShiftToCoinUI", 0.1f);
                break;
            // The daily task and horse buttons only play the click sound here.
            case UI_Sign.SHOP_WITH_DOLLAR_UI_DAILYTASK://每日任务
                break;
            case UI_Sign.SHOP_WITH_DOLLAR_UI_COIN://金币
                Invoke("ShiftToCoinUI", 0.1f);
                break;
            case UI_Sign.SHOP_WITH_DOLLAR_UI_TOOL://马
                break;
            case UI_Sign.SHOP_WITH_DOLLAR_UI_OFFERTIME://优惠时间
                // Marks that the offer-time screen was opened from this shop, then shows it.
                UiOfferTime.bFromShopUI = true;
                DynamicLoadUI.instance.ActiveOfferTimeUI();
                break;
            case UI_Sign.SHOP_WITH_TOOL_UI_ADDSPEED://add speed
                BuyTool(0);
                break;
            case UI_Sign.SHOP_WITH_TOOL_UI_SHIELD://shield
                BuyTool(1);
                break;
            case UI_Sign.SHOP_WITH_TOOL_UI_AUTOJUMP://auto jump
                BuyTool(2);
                break;
            case UI_Sign.VIDEO_AD://video ad
                // Plays only when an ad is ready, repeating the check made on touch, and then
                // stores this shop in DynamicLoadUI.euBelowVideoAdUI.
                if (Platform.g_bAdIsReady == true)
                {
                    Platform.PlayAd();
                    DynamicLoadUI.euBelowVideoAdUI = EuEnableUI.enum_ui_shop_tool;
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Clears the not-enough-coins tip; BuyTool schedules this two seconds after showing it.
    /// </summary>
    void DisableCoinLessObj()
    {
        textCoinLessTip.text = string.Empty;
    }

    /// <summary>
    /// SetConfirmUIContent hands this object and the tool index to BuyToolConfirmUI as an
    /// IRewardCallBack. This method subtracts that tool's price by passing a negative amount to
    /// SetCoinCount, adds one of the tool, reports a 1-based tool number and refreshes the labels.
    /// For example, index 2 takes 1000 coins, adds one auto jump and reports 3. An index outside 0
    /// to 2 throws on arrToolPrice before anything changes.
    /// </summary>
    public void SaveRewardData(int index)
    {
        CFileData.SetCoinCount(-arrToolPrice[index]);
        switch (index)
        {
            case 0:
                CFileData.SetAddSpeedCount(1);
                break;
            case 1:
                CFileData.SetShieldCount(1);
                break;
            case 2:
                CFileData.SetAutoJumpCount(1);
                break;
            default:
                break;
        }
        Platform.flurryEvent_BuyTool(index + 1);//酷商店界面购买道具人数调查
        RefreshUI();
    }

    /// <summary>
    /// With too few coins the dollar shop replaces this screen and the tip shows for two seconds.
    /// Otherwise the confirm screen opens, bWaitClaimReward makes Update and commonTouchButton
    /// ignore input, and the confirm content is filled in. For example, 1200 coins for index 1
    /// (price 1250) leads to the dollar shop.
    /// </summary>
    void BuyTool(int index)
    {
        if (gameDataObj.iTotalCoinCount < arrToolPrice[index])
        {//显示添加金币界面
            if (ShopWithDollarUi.instance != null)
            {
                ShopWithDollarUi.instance.RefreshUI();
            }
            DynamicLoadUI.instance.ActiveShopWithDollarUI();
            DynamicLoadUI.instance.InactiveShopWithToolUI();
            textCoinLessTip.text = "P  Q  K  L !";
            Invoke("DisableCoinLessObj", 2.0f);
        }
        else
        {
            DynamicLoadUI.instance.ActiveBuyToolConfirmUI();
            RewardConfirmUI.bWaitClaimReward = true;
            if (DynamicLoadUI.instance != null)
            {
                SetConfirmUIContent(index);
            }
        }
    }

    /// <summary>
    /// Passes the label, price and index for the same tool, plus this object; the label array must
    /// stay in the 0 to 2 order of arrToolPrice. Nothing is set if the confirm screen object does
    /// not exist.
    /// </summary>
    void SetConfirmUIContent(int index)
    {
        if (DynamicLoadUI.instance.objBuyToolConfirmUI != null)
        {
            string[] arrStr = new string[3] { "M  c : x1", ">  ? : x1", "E  F : x1" };
            DynamicLoadUI.instance.objBuyToolConfirmUI.GetComponent<BuyToolConfirmUI>().SetRewardContent(arrStr[index], arrToolPrice[index], index, this);
        }
    }

    /// <summary>
    /// Adds arrCoin[index] coins with the gain sound and shows CFileData.coinCount directly,
    /// without going through CGameData. For example, index 2 adds 30000 coins.
    /// </summary>
    void BuyCoin(int index)
    {
        if (index < 0 || index >= arrCoin.Length)
        {
            return;
        }
        m_oAudio.PlaySound(EuAudioType.enum_type_gain_coin);
        CFileData.SetCoinCount(arrCoin[index]);
        textCoin.text = CFileData.coinCount.ToString();
    }
    //功能：重载父类方法commonLeaveButton(BaseButton baseObj)
    //离开按钮范围
    public override void commonLeaveButton(BaseButton baseObj)
    {
        switch (baseObj.m_iSign)
        {
            case UI_Sign.SHOP_WITH_DOLLAR_UI_COIN:
                ButtonUpDownState.UpStateOfText(textOfCoin);
                break;
            case UI_Sign.SHOP_WITH_DOLLAR_UI_TOOL:
                ButtonUpDownState.UpStateOfText(textOfHorse);
                break;
            case UI_Sign.SHOP_WITH_DOLLAR_UI_OFFERTIME:
                ButtonUpDownState.UpStateOfText(textOfTime);
                clickbtnOffertime.guiTexture.texture = textureNoSelectOffertime;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Runs only when g_bEnableShift is set and clears it at once, so repeated back presses start a
    /// single transition. It records the start time, locks the UI so commonTouchButton rejects
    /// touches, shows the background, and calls the named method after 0.5 seconds. This class
    /// never sets g_bEnableShift back or releases g_bLockUI.
    /// </summary>
    void ShiftUI(string strFunctionName)
    {
        if (ShiftUiWithBackground.g_bEnableShift == true)
        {
            ShiftUiWithBackground.fStartTime = Time.time;
            ShiftUiWithBackground.g_bLockUI = true;
            DynamicLoadUI.instance.ActiveBlackgroundUI();
            Invoke(strFunctionName, 0.5f);
            ShiftUiWithBackground.g_bEnableShift = false;
        }
    }


    /// <summary>
    /// Turns the stable horse sound back on, hides this screen, and shows the screen stored in
    /// euShopPriviourUI, setting that screen's refresh flag first where it has one. The offer-time
    /// case opens both the offer-time and update horse screens. Unknown values fall back to the
    /// main screen without setting the door flag.
    /// </summary>
    void BackTOPriviousUi()
    {
        horseAnimationInStable.bPlaySound = true;
        DynamicLoadUI.instance.InactiveShopWithToolUI();
        switch (DynamicLoadUI.euShopPriviourUI)
        {
            case EuEnableUI.enum_ui_main:
                {
                    UiMain.bRefreshData = true;
                    DynamicLoadUI.instance.ActiveMainUI();
                    ShiftHorseOp.GetInstance().SetOpenDoorFlag();
                }
                break;
            case EuEnableUI.enum_ui_level:
                {
                    ChooseLevel.bRefreshSmallLevel = true;
                    DynamicLoadUI.instance.ActiveLevelUI();
                }

                break;
            case EuEnableUI.enum_ui_level_info:
                DynamicLoadUI.instance.ActiveLevelInfoUI();
                break;
            case EuEnableUI.enum_ui_horse_select:
                {
                    DynamicLoadUI.instance.ActiveHorseSelectUI();
                }
                break;
            case EuEnableUI.enum_ui_update_horse:
                {
                    UpdateHorse.bShow = true;
                    DynamicLoadUI.instance.ActiveUpdateHorseUI();
                }
                break;
            case EuEnableUI.enum_ui_offtime:
                {
                    DynamicLoadUI.instance.ActiveOfferTimeUI();
                    DynamicLoadUI.instance.ActiveUpdateHorseUI();
                }
                break;
            default:
                {
                    UiMain.bRefreshData = true;
                    DynamicLoadUI.instance.ActiveMainUI();
                }
                break;
        }
    }

    /// <summary>
    /// Overwrites two labels under UiShopWithDollarShow with fixed strings, found by path from this
    /// object.
    /// </summary>
    private void OnChinesization()
    {
        transform.Find("UiShopWithDollarShow/textCoin").GetComponent<GUIText>().text = "K  L";
        transform.Find("UiShopWithDollarShow/textHorse").GetComponent<GUIText>().text = "u  i";
    }
}
