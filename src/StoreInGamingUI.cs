/*
 * Runs a tool store that opens during a race. findTransform tags the cancel button and three tool
 * children with UI_Sign values, and clicks either buy a tool or resume the race. It reuses
 * ShopWithToolUI.arrToolPrice and the same confirm flow, opening the confirm screen through
 * GamingScenceUIMgr and passing this object as the IRewardCallBack. While
 * RewardConfirmUI.bWaitClaimReward is set, touches and the escape key are ignored.
 */
using UnityEngine;

public class StoreInGamingUI : UI_Logic, IRewardCallBack
{
    public GameObject objOpParent;
    //文本显示类数据管理
    public GUIText textOfAddSpeedCount;
    public GUIText textOfShieldCount;
    public GUIText textOfAutoJumpCount;
    public GUIText textCoinLessTip;

    private ClickButton clickbtnCancel;
    private ClickButton clickbtnAddSpeed;
    private ClickButton clickbtnAutoJump;
    private ClickButton clickbtnShield;

    void Start()
    {
        Init();
        RefreshData();
        OnChinesization();
    }

    /// <summary>
    /// Rewrites the three tool-count labels from CFileData; called at start and after each
    /// purchase.
    /// </summary>
    void RefreshData()
    {
        //------------------------文本信息实时显示
        textOfAddSpeedCount.text = "n  o: " + CFileData.iToolAddSpeedCount.ToString();
        textOfAutoJumpCount.text = "n  o: " + CFileData.iToolAutoJumpCount.ToString();
        textOfShieldCount.text = "n  o: " + CFileData.iToolShieldCount.ToString();
    }

    void Update()
    {
        // Escape is ignored while a purchase confirm is pending, so the race cannot be resumed
        // from here until the confirm is settled.
        if (RewardConfirmUI.bWaitClaimReward)
        {
            return;
        }
        //功能:按键escape的消息处理。
        if (InputAndroidEscape())
        {
            OnCancel();
        }
    }



    public override void findTransform()
    {
        string btnAddSpeed = "toolAddSpeed";
        string btnShield = "toolShield";
        string btnAutoJump = "toolAutoJump";
        string btnCancel = "cancel";
        foreach (Transform child in objOpParent.GetComponent<Transform>())
        {
            if (btnCancel.Equals(child.gameObject.name))
            {
                clickbtnCancel = child.gameObject.AddComponent<ClickButton>();
                clickbtnCancel.m_iSign = UI_Sign.SHOP_WITH_TOOL_UI_CANCEL;
                commomClickSet(clickbtnCancel);
            }
            else if (btnAddSpeed.Equals(child.gameObject.name))
            {
                clickbtnAddSpeed = child.gameObject.AddComponent<ClickButton>();
                clickbtnAddSpeed.m_iSign = UI_Sign.SHOP_WITH_TOOL_UI_ADDSPEED;
                commomClickSet(clickbtnAddSpeed);
            }
            else if (btnShield.Equals(child.gameObject.name))
            {
                clickbtnShield = child.gameObject.AddComponent<ClickButton>();
                clickbtnShield.m_iSign = UI_Sign.SHOP_WITH_TOOL_UI_SHIELD;
                commomClickSet(clickbtnShield);
            }
            else if (btnAutoJump.Equals(child.gameObject.name))
            {
                clickbtnAutoJump = child.gameObject.AddComponent<ClickButton>();
                clickbtnAutoJump.m_iSign = UI_Sign.SHOP_WITH_TOOL_UI_AUTOJUMP;
                commomClickSet(clickbtnAutoJump);
            }
        }
    }

    void commomClickSet(ClickButton btn)
    {
        commonClickBtnDelegateSet(btn);
    }

    /// <summary>
    /// Rejects every touch while a purchase confirm is pending and accepts all others.
    /// </summary>
    public override bool commonTouchButton(BaseButton baseObj)
    {
        if (RewardConfirmUI.bWaitClaimReward)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Sets the race state back to racing, hides this store, restarts the game background sound and
    /// resets GameLogic.fStartRacingTime to the current time. Both the cancel button and the escape
    /// key reach it.
    /// </summary>
    void OnCancel()
    {
        //恢复游戏进行
        GameLogic.m_euRaceState = EuRaceState.racing;
        GamingScenceUIMgr.instance.InactiveStoreInGamingUI();
        CGameScenceAudio.m_oInstance.PlaySound(EuAudioType.enum_type_background_game);
        GameLogic.fStartRacingTime = Time.time;
    }

    /// <summary>
    /// Same purchase steps as ShopWithToolUI.SaveRewardData, using its static price table, but it
    /// refreshes only the tool labels. For example, index 0 takes 750 coins and adds one add speed.
    /// </summary>
    public void SaveRewardData(int index)
    {
        CFileData.SetCoinCount(-ShopWithToolUI.arrToolPrice[index]);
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
        RefreshData();
    }

    /// <summary>
    /// Unlike the main shop, a short balance only shows the tip for two seconds and stays in this
    /// store; the check reads CFileData.coinCount instead of CGameData.
    /// </summary>
    void BuyTool(int index)
    {
        if (CFileData.coinCount < ShopWithToolUI.arrToolPrice[index])
        {
            textCoinLessTip.text = "P  Q  K  L !";
            Invoke("DisableCoinLessObj", 2.0f);
        }
        else
        {
            GamingScenceUIMgr.instance.ActiveBuyToolConfirmUI();
            RewardConfirmUI.bWaitClaimReward = true;
            if (GamingScenceUIMgr.instance != null)
            {
                SetConfirmUIContent(index);
            }
        }
    }

    /// <summary>
    /// The label order must stay aligned with arrToolPrice and the indexes BuyTool receives;
    /// nothing is set if the confirm screen object does not exist.
    /// </summary>
    void SetConfirmUIContent(int index)
    {
        if (GamingScenceUIMgr.instance.objBuyToolConfirmUI != null)
        {
            string[] arrStr = new string[3] { "M  c : x1", ">  ? : x1", "E  F : x1" };
            GamingScenceUIMgr.instance.objBuyToolConfirmUI.GetComponent<BuyToolConfirmUI>().SetRewardContent(arrStr[index], ShopWithToolUI.arrToolPrice[index], index, this);
        }
    }

    void DisableCoinLessObj()
    {
        textCoinLessTip.text = string.Empty;
    }


    public override void commonClickButton(BaseButton baseObj)
    {
        switch (baseObj.m_iSign)
        {
            case UI_Sign.SHOP_WITH_TOOL_UI_ADDSPEED:
                BuyTool(0);
                break;
            case UI_Sign.SHOP_WITH_TOOL_UI_SHIELD:
                BuyTool(1);
                break;
            case UI_Sign.SHOP_WITH_TOOL_UI_AUTOJUMP:
                BuyTool(2);
                break;
            case UI_Sign.SHOP_WITH_TOOL_UI_CANCEL:
                OnCancel();
                break;

            default:
                break;
        }
    }
    /// <summary>
    /// No button here has a leave state, so every sign falls to the empty default.
    /// </summary>
    public override void commonLeaveButton(BaseButton baseObj)
    {
        switch (baseObj.m_iSign)
        {
            default:
                break;
        }
    }

    public override void commonDragButton(BaseButton baseObj)
    {
    }

    /// <summary>
    /// Overwrites the textDailyTask label under this object with a fixed string.
    /// </summary>
    private void OnChinesization()
    {
        transform.Find("textDailyTask").GetComponent<GUIText>().text = "<  =";
    }
}
