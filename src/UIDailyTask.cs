/*
 * Daily task list screen. Start instantiates five task items from a Resources prefab and binds
 * each item's child objects by name, then paints progress and claim state. Each frame, unless a
 * reward dialog is waiting, Update handles the back key, a pending static refresh, drag scrolling
 * with timed inertia, and taps on claim buttons. Claiming a finished task opens RewardConfirmUI
 * with this screen as the callback. That dialog's OK calls SaveRewardData, which credits the coins
 * and marks the task done. Screen changes go through ShiftUI(string), which locks input and calls
 * the named method half a second later.
 */
using UnityEngine;

public class UIDailyTask : UI_Logic,IRewardCallBack
{
    //const
    private const int TASK_COUNT = 5;
    /// <summary>
    /// The item container's local y is clamped between these two values (0 to 0.4) while scrolling.
    /// </summary>
    private const float item_range_top = 0;
    private const float item_range_down = 0.4f;
    private const float SLIDE_MIN_DOWN = 0.28f;		//滑动左侧滚动条的范围
    private const float SLIDE_MAX_TOP = 0.66f;	    //滑动左侧滚动条的范围  
    /// <summary>
    /// Used to remap a screen y into the camera's viewport: y' = (y/H − 0.175) / 0.6 × H. Example:
    /// with H = 800 and y = 300, (0.375 − 0.175) / 0.6 × 800 gives about 266.7.
    /// </summary>
    private const float CAMERA_Y = 0.175f;
    private const float CAMERA_W = 0.6f;
    private const float SLIDE_TIME_FACTOR = 1f;
    //声音
    private CAudio m_oAudio;

    //资源
    public Texture textureEnableClaim;
    public Texture textureDisableClaim;
    public Texture textureCompleteClaim;

    public GameObject opParent;
    public GameObject[] arrSlide;
    public GameObject objSlideLine;
    private Vector3 vt3SlideLinePos;
    public GameObject taskItemParent;
    private Vector3 vt3ItemParentPos;


    private GameObject[] arrItem;
    private string strTaskItem = "UI/DailyTaskItemUI";
    private GameObject[] arrClickbtnTaskItem = new GameObject[TASK_COUNT];
    /// <summary>
    /// Filled in Start by child name. An entry stays null if the prefab lacks that child.
    /// </summary>
    private GameObject[] arrComplete = new GameObject[TASK_COUNT];
    //进度
    private GameObject[]  arrObjProgress = new GameObject[TASK_COUNT];

    private float beginY;
    private float endY;
    private ClickButton clickbtnCancel;
    private string strCancel = "cancel";

    private float fBeginTime;
    private float fEndTime;
    private float fSlideTime;
    private float fSlideSpeed;
    /// <summary>
    /// Tracks whether the scrollbar pieces are visible, so DisableSlide runs only when visibility
    /// changes.
    /// </summary>
    private bool bShowSlide = true;
    //检测可滑动的区域
    public GameObject ORectRange;
    /// <summary>
    /// Screen rectangle of ORectRange, captured once in Start. Drags starting or moving outside it
    /// are ignored.
    /// </summary>
    private Rect rectRange;

    //刷新数据
    public static bool bRefresh;

    private void Awake()
    {
    }

    private void Start()
    {
        m_oAudio = CUIScenceAudio.instance;
        rectRange = ORectRange.guiTexture.GetScreenRect();
        arrItem = new GameObject[TASK_COUNT];

        //任务项实例化
        Object oItem = Resources.Load(this.strTaskItem, typeof(GameObject));
        // Items start at y 0.405 and step 0.29 lower each: 0.405, 0.115, −0.175, −0.465, −0.755.
        // The position is set before parenting, and setting transform.parent keeps the world
        // position.
        float fStartY = 0.405f;

        for (int i = 0; i < TASK_COUNT; ++i)
        {
            this.arrItem[i] = Instantiate(oItem) as GameObject;
            this.arrItem[i].transform.localPosition = new Vector3(0, fStartY - i * 0.29f, 0);
            this.arrItem[i].transform.parent = taskItemParent.transform;

            string strTextDes = "textTaskDes";
            string strClaim = "claim";
            string strCoinValue = "textCoinValue";
            string strTaskProgress = "textTaskProgress";
            string strComplete = "complete";
            // GetComponentInChildren<Transform> returns the item's own transform, and enumerating
            // a Transform yields its direct children, so only direct children are matched.
            foreach (Transform t in arrItem[i].transform.GetComponentInChildren<Transform>())
            {
                if (strTextDes.Equals(t.name))
                {
                    t.guiText.text = CDailyTask.arrTaskDesc[i];
                }
                else if (strClaim.Equals(t.name))
                {
                    arrClickbtnTaskItem[i] = t.gameObject;
                }
                else if (strCoinValue.Equals(t.name))
                {
                    t.guiText.text = "x " + CDailyTask.arrTaskReward[i];
                }
                else if (strTaskProgress.Equals(t.name))
                {
                    int iValue = CFileData.GetValueOfTaskType(CDailyTask.arrTaskType[i]);
                    // Caps displayed progress at the target, so 7 against a target of 5 reads "5 /
                    // 5".
                    if (iValue > CDailyTask.arrTaskParams[i])
                    {
                        iValue = CDailyTask.arrTaskParams[i];
                    }
                    t.guiText.text = iValue + " / " + CDailyTask.arrTaskParams[i];
                    arrObjProgress[i] = t.gameObject;
                }
                else if (strComplete.Equals(t.name)) 
                {
                    // The completion mark stays visible only for tasks already in state 2.
                    if (CFileData.arrResultClaimTask[i] != 2)
                    {
                        t.gameObject.active = false;
                    }
                    arrComplete[i] = t.gameObject;
                }
            }
        }

        Init();
        vt3ItemParentPos = taskItemParent.transform.position;
        // The scrollbar line starts at its top limit.
        vt3SlideLinePos = new Vector3(0.89f, SLIDE_MAX_TOP, 4);

        RefreshData();
        OnChinesization();
        Debug.Log("dbg--UIDailyTask--Start");
    }

    //显示滚动条section
    private void DisableSlide(bool bEnable)
    {
        // Toggles the first three entries of arrSlide, so the array needs at least three elements.
        for (int i = 0; i < 3; i++)
        {
            arrSlide[i].active = bEnable;
        }
    }

    public override void findTransform()
    {
        foreach (Transform tmp in opParent.GetComponent<Transform>())
        {
            if (strCancel.Equals(tmp.name))
            {
                this.clickbtnCancel = tmp.gameObject.AddComponent<ClickButton>();
                this.clickbtnCancel.m_iSign = UI_Sign.DAILY_TASK_UI_CANCEL;
                commonClickBtnDelegateSet(clickbtnCancel);
            }
        }
    }

    private void Update()
    {
        // While the reward dialog waits, this screen skips back handling, refresh, scrolling and
        // claim taps entirely.
        if (RewardConfirmUI.bWaitClaimReward)
        {
            return;
        }
        if (InputAndroidEscape())
        {
            ShiftUI("OnDealCancel");
            return;
        }
        if (bRefresh)
        {
            // State promotion runs before the repaint, so tasks that just reached their target
            // show as claimable.
            CDailyTask.CheckDailyTaskState();
            RefreshData();
            bRefresh = false;
        }

        ManualSlide();
        ShowSlideEffect();
        OnClickBtnTaskItem();
    }


    private void OnClickBtnTaskItem()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.touchCount < 1)
            {
                return;
            }
            Touch oTouch = Input.touches[0];
            Vector2 vtTouch = oTouch.position;
            // Touch y is remapped into viewport space before being tested against the buttons'
            // screen rects.
            vtTouch.y = ((vtTouch.y / Screen.height) - CAMERA_Y) / CAMERA_W * Screen.height;

            for (int i = 0; i < TASK_COUNT; i++)
            {
                // The first button containing the touch wins. The method returns on any touch
                // phase, but only TouchPhase.Ended triggers a claim.
                if (IsInArea(arrClickbtnTaskItem[i].guiTexture.GetScreenRect(), vtTouch))
                {
                    if (oTouch.phase == TouchPhase.Ended)
                    {
                        ClickBtnItemOfTask(i);
                    }
                    return;
                }
            }
        }
        else
        {
            Vector2 vtMousePos = Input.mousePosition;
            vtMousePos.y = ((vtMousePos.y / Screen.height) - CAMERA_Y) / CAMERA_W * Screen.height;
            for (int i = 0; i < TASK_COUNT; i++)
            {
                if (IsInArea(arrClickbtnTaskItem[i].guiTexture.GetScreenRect(), vtMousePos))
                {
                    // A press over a button does nothing. Only the frame the button is released
                    // over it counts, even if the press began elsewhere.
                    if (Input.GetMouseButtonDown(0))
                    {
                        break;
                    }
                    if (Input.GetMouseButtonUp(0))
                    {
                        this.ClickBtnItemOfTask(i);
                        return;
                    }
                    break;
                }                
            }
        }
        
    }

    private void ClickBtnItemOfTask(int indexItem)
    {
        if (indexItem < 0 || indexItem >= TASK_COUNT)
        {
            return;
        }
        // State 0 sends the player to a screen where the task can progress. State 1 opens the
        // reward dialog. State 2 and any other value do nothing.
        if (CFileData.arrResultClaimTask[indexItem] == 0)
        {
            ShiftUI(CDailyTask.arrTaskType[indexItem]);
        }
        else if (CFileData.arrResultClaimTask[indexItem] == 1)
        {
            // The flag is raised before the dialog activates, so this screen's Update pauses from
            // the next frame.
            RewardConfirmUI.bWaitClaimReward = true;
            DynamicLoadUI.instance.ActiveRewardUI();

            if (DynamicLoadUI.instance.objRewardUI != null)
            {
                // This screen is passed as the IRewardCallBack, so the dialog's OK returns here
                // through SaveRewardData.
                DynamicLoadUI.instance.objRewardUI.GetComponent<RewardConfirmUI>().SetRewardContent("complete task", CDailyTask.arrTaskReward[indexItem], indexItem, this);
            }
        }
    }
    public void SaveRewardData(int indexItem)
    {
        // Passes the task's reward amount to CFileData, then records the claim for this index.
        CFileData.SetCoinCount(CDailyTask.arrTaskReward[indexItem]);
        CFileData.SaveResultFinishClaimOfTask(indexItem);

        // Applies the same visuals RefreshData uses for state 2, without waiting for a refresh.
        arrClickbtnTaskItem[indexItem].active = false;
        arrComplete[indexItem].active = true;
    }

    private void ShiftUI(EmTaskType emTaskType)
    {
        // The update-equipment task opens the UpdateHorse screen. Every other type opens level
        // selection. Both record the daily task screen as the place to return to.
        if (emTaskType != EmTaskType.em_type_update_equip_times)
        {
            DynamicLoadUI.instance.InactiveDailyTaskUI();
            ChooseLevel.emBackUI = EuEnableUI.enum_ui_dailytask;
            ChooseLevel.bRefreshSmallLevel = true;
            DynamicLoadUI.instance.ActiveLevelUI();
        }
        else
        {
            DynamicLoadUI.instance.InactiveDailyTaskUI();
            UpdateHorse.bShow = true;
            UpdateHorse.emBackUI = EuEnableUI.enum_ui_dailytask;
            DynamicLoadUI.instance.ActiveUpdateHorseUI();
        }
    }

    private void RefreshData()
    {
        for (int i = 0; i < TASK_COUNT; i++)
        {
            int iValue = System.Math.Min(CFileData.GetValueOfTaskType(CDailyTask.arrTaskType[i]), CDailyTask.arrTaskParams[i]);
            arrObjProgress[i].guiText.text = iValue + " / " + CDailyTask.arrTaskParams[i];
            switch (CFileData.arrResultClaimTask[i])
            {
                case 0:
                    arrClickbtnTaskItem[i].guiTexture.texture = textureDisableClaim;
                    arrComplete[i].active = false;
                    break;
                case 1:
                    arrClickbtnTaskItem[i].guiTexture.texture = textureEnableClaim;
                    arrComplete[i].active = false;
                    break;
                case 2:
                    arrClickbtnTaskItem[i].active = false;
                    arrComplete[i].active = true;
                    break;
            }
            // Hides the completion mark for every state except 2, including values that the switch
            // does not handle.
            if (CFileData.arrResultClaimTask[i] != 2)
            {
                arrComplete[i].active = false;
            }
        }
    }

    //滑动处理
    private void ManualSlide()
    {
        if(Application.platform  == RuntimePlatform.Android)
        {
            if(Input.touchCount <1)
            {
                return;
            }
            // Only touches inside rectRange start or continue a drag.
            if(!IsInArea(Input.touches[0].position))
            {
                return;
            }

            Touch  oTouch = Input.touches[0];

            if (oTouch.phase == TouchPhase.Began)
            {   
                beginY = oTouch.position.y;
                fBeginTime = Time.time;
                // A new press grants one second of scroll animation, which ShowSlideEffect counts
                // down.
                fSlideTime = 1.0f;	            
            }
            else if (oTouch.phase ==TouchPhase.Moved||oTouch.phase == TouchPhase.Ended)
            {
                // Restarts the animation window if it expired while the finger is still down.
                if (fSlideTime < 0)
                {
                    fSlideTime = 1.0f;
                }
                // A change of drag direction resets the start point. Example: beginY 100, endY
                // 300, new y 250 gives (−50) × 200 < 0, so beginY becomes 250. The start time is
                // not reset.
                if ((oTouch.position.y - endY) * (endY - beginY) < 0)
                {
                    beginY = oTouch.position.y;
                }
                endY = oTouch.position.y;
                fEndTime = Time.time;
                // Speed is in screen heights per second since the press. Example: 200 px on an 800
                // px screen over 0.5 s gives 0.5.
                fSlideSpeed = (endY - beginY) / Screen.height / (fEndTime - fBeginTime);
            }
        }			
        else
        {
            //不在滑动范围区域直接跳出
            if(!IsInArea(Input.mousePosition))
            {
                return;
            }

            if (Input.GetMouseButtonDown(0)) 
            {
                beginY = Input.mousePosition.y;
                
                fBeginTime = Time.time;
                fSlideTime = 1.0f;
            } 
            else if (Input.GetMouseButton(0)) 
            {
                if (fSlideTime < 0)
                {
                    fSlideTime = 1.0f;
                }
                if ((Input.mousePosition.y-endY)*(endY-beginY)<0)
                {
                    beginY = Input.mousePosition.y;
                }
                endY = Input.mousePosition.y;
                fEndTime = Time.time;
                fSlideSpeed = (endY-beginY)/Screen.height/(fEndTime-fBeginTime);
            } 
        }
    }
    private void ShowSlideEffect()
    {
        // Counts down the animation window each frame. While time remains, the list and the
        // scrollbar line move; once it runs out, the scrollbar pieces are hidden.
        fSlideTime -= Time.deltaTime;

        if (fSlideTime > 0)
        {   
            if (!bShowSlide)
            {
                DisableSlide(true);
                bShowSlide = true;
            }

            // Moves the list by speed × 2 × deltaTime, clamped to 0–0.4. Example: speed 0.5 and
            // deltaTime 0.02 move it 0.02.
            vt3ItemParentPos.y =  taskItemParent.transform.localPosition.y + fSlideSpeed * 2 * Time.deltaTime;
            if (vt3ItemParentPos.y < item_range_top)
            {
                vt3ItemParentPos.y = item_range_top;
            }
            else if (vt3ItemParentPos.y > item_range_down)
            {
                vt3ItemParentPos.y = item_range_down;
            }

            taskItemParent.transform.localPosition = vt3ItemParentPos;


            // The scrollbar line moves opposite to the list and is clamped to 0.28–0.66.
            vt3SlideLinePos.y = objSlideLine.transform.localPosition.y - fSlideSpeed * 2 * Time.deltaTime;
            if (vt3SlideLinePos.y > SLIDE_MAX_TOP)
            {
                vt3SlideLinePos.y = SLIDE_MAX_TOP;
            }
            else if (vt3SlideLinePos.y < SLIDE_MIN_DOWN)
            {
                vt3SlideLinePos.y = SLIDE_MIN_DOWN;
            }

            objSlideLine.transform.localPosition = vt3SlideLinePos;
        }
        else
        {
            if (bShowSlide)
            {
                bShowSlide = false;
                DisableSlide(false);
            }
        }
    }


	private bool IsInArea(Vector2 vtPoint)
	{
		// The comparisons are strict, so a point exactly on an edge counts as outside.
		if (vtPoint.x > rectRange.xMin && vtPoint.x < rectRange.xMax &&
		    vtPoint.y > rectRange.yMin && vtPoint.y < rectRange.yMax)
		{
			return true;
		}
		
		return false;
	}

    //变通的判断区域数值算法
    private bool IsInArea(Rect rect,Vector2 vtPoint)
    {
        if (vtPoint.x > rect.xMin && vtPoint.x < rect.xMax &&
            vtPoint.y > rect.yMin && vtPoint.y < rect.yMax)
        {
            return true;
        }

        return false;
    }

    public override bool commonTouchButton(BaseButton baseObj)
    {
        // Blocks button touches during a screen transition lock or while a reward dialog waits.
        if (ShiftUiWithBackground.g_bLockUI || RewardConfirmUI.bWaitClaimReward) return false;
        else return true;
    }
    public override void commonDragButton(BaseButton baseObj)
    {
    }
    public override void commonClickButton(BaseButton baseObj)
    {
        // The click sound plays for any button, before the sign is checked.
        m_oAudio.PlaySound(EuAudioType.enum_type_btn_stone);

        if (baseObj.m_iSign == UI_Sign.DAILY_TASK_UI_CANCEL)
        {
            ShiftUI("OnDealCancel");
        }
    }
    /// <summary>
    /// Called by name through ShiftUI after the delay. Returns to the main screen and flags it to
    /// refresh its data.
    /// </summary>
    void OnDealCancel()
    {
        DynamicLoadUI.instance.InactiveDailyTaskUI();
        DynamicLoadUI.instance.ActiveMainUI();
        UiMain.bRefreshData = true;
    }
    public override void commonLeaveButton(BaseButton baseObj)
    {
    }
	private void ShiftUI(string strFunctionName)
	{
		// Runs only while g_bEnableShift is set, then clears it, so repeated calls are ignored
		// until that flag is set again elsewhere.
		if (ShiftUiWithBackground.g_bEnableShift)
		{
			ShiftUiWithBackground.fStartTime = Time.time;
			ShiftUiWithBackground.g_bLockUI = true;

			DynamicLoadUI.instance.ActiveBlackgroundUI();
			// Invoke looks the method up by name on this component, so strFunctionName must match
			// a method here.
			Invoke(strFunctionName, 0.5f);
			ShiftUiWithBackground.g_bEnableShift = false;
		}
	}
    private void OnChinesization()
    {
        transform.Find("textDailyTask").GetComponent<GUIText>().text = "每  日  任  务";
        Transform objTaskParent = transform.Find("TaskParent");

        Debug.Log("dbg--任务的长度是："+objTaskParent.childCount);

        for (int i = 0; i < objTaskParent.childCount; i++)
        {
            // Each child under TaskParent must have textTaskNum and textTaskRemark children,
            // because Find is dereferenced directly.
            objTaskParent.GetChild(i).Find("textTaskNum").GetComponent<GUIText>().text = "任 务 :";

            objTaskParent.GetChild(i).Find("textTaskRemark").GetComponent<GUIText>().text = "进 度 :";
        } 
        
    }
}
