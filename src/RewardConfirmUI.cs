/*
 * Dialog that confirms a single reward. SetRewardContent stores the title, amount, task index and
 * callback. The OK button passes the stored index to the callback's SaveRewardData, clears the
 * wait flag and hides the dialog 0.2 s later. The back key only clears the flag and hides the
 * dialog, so nothing is credited. The static bWaitClaimReward is shared with the daily task
 * screen, which sets it before opening this dialog and pauses itself while the flag is set.
 */
using UnityEngine;

public class RewardConfirmUI : UI_Logic
{
    private CAudio m_oAudio;

    public GUIText textTitle;
    public GUIText textReward;
    private ClickButton clickbtnOK;
    private IRewardCallBack rewardCallBack;

    /// <summary>
    /// Static, so the index is shared by every instance and holds the value from the most recent
    /// SetRewardContent call.
    /// </summary>
    static private int taskItem;
    /// <summary>
    /// Set true by the opener while the dialog is up. OK and cancel both reset it.
    /// </summary>
    public static bool bWaitClaimReward;

    private void Start()
    {

        Init();
        // Uses the menu-scene audio when it exists, otherwise the in-game audio. If neither
        // exists, the field stays null.
        if (m_oAudio == null)
        {
            if (CUIScenceAudio.instance != null)
            {
                m_oAudio = CUIScenceAudio.instance;
            }
            else if (CGameScenceAudio.m_oInstance != null)
            {
                m_oAudio = CGameScenceAudio.m_oInstance;
            }
        }
		Debug.Log("dbg--RewardConfirmUI--Start");
        OnChinesization();
    }
    private void Update()
    {
        if (InputAndroidEscape())
        {
            OnCancel();
        }
        
    }

    private void OnCancel()
    {
        DisableGameobject();
        ResetClaimFlag();
    }

    //重置领取等待标记
    private void ResetClaimFlag()
    {
        bWaitClaimReward = false;
    }

    public void SetRewardContent(string strTitle,int reward,int taskIndex,IRewardCallBack iRewardCallBack)
    {
        // Only the two known English keys are replaced with Chinese display titles. Any other
        // title is shown exactly as passed.
        if (strTitle.Equals("complete task"))
        {
            strTitle = "完  成  任  务";
        }
        if (strTitle.Equals("step reward"))
        {
            strTitle = "步  级  奖  励";
        }

        textTitle.text = strTitle;
        Debug.Log("dbg--任务title==：" + strTitle);
        textReward.text = reward.ToString();
        rewardCallBack = iRewardCallBack;
        // The callback and index must be set before OK is pressed, because the OK handler uses
        // both.
        taskItem = taskIndex;
    }
    public override void findTransform()
    {
        Transform[] arrTransform = GetComponentsInChildren<Transform>();
        for (int i = 0; i < arrTransform.Length; i++)
        {
            // Only a descendant named exactly "OK" becomes the clickable button.
            if (arrTransform[i].name.Equals("OK"))
            {
                clickbtnOK = arrTransform[i].gameObject.AddComponent<ClickButton>();
                clickbtnOK.m_iSign = UI_Sign.REWARD_CONFIRM_UI_OK;
                commonClickBtnDelegateSet(clickbtnOK);
            }
        }
    }

    public override bool commonTouchButton(BaseButton baseObj)
    {
        return  true;
    }
    public override void commonClickButton(BaseButton baseObj)
    {
        if (baseObj.m_iSign == UI_Sign.REWARD_CONFIRM_UI_OK)
        {
            m_oAudio.PlaySound(EuAudioType.enum_type_btn_stone);
            rewardCallBack.SaveRewardData(taskItem);
            ResetClaimFlag();
            // The hide is delayed by 0.2 s and called by method name, so the name string must
            // match DisableGameobject.
            Invoke("DisableGameobject", 0.2f);
        }
    }

    public override void commonDragButton(BaseButton baseObj)
    {
    }
    public override void commonLeaveButton(BaseButton baseObj)
    {
    }

    //隐藏gameobject
    private void DisableGameobject()
    {
        // Hides the dialog through whichever scene manager exists, trying the menu loader first.
        if (DynamicLoadUI.instance != null)
        {
            DynamicLoadUI.instance.InactiveRewardUI();
        }
        else if (GamingScenceUIMgr.instance != null)
        {
            GamingScenceUIMgr.instance.InactiveRewardUI();
        }
    }
    //ok 按钮中文显示
    private void OnChinesization()
    {
        transform.Find("textOK").GetComponent<GUIText>().text = "确  定";
        
    }
}
