/*
 * Daily sign-in reward panel on the first page. findTransform builds one item per day from the
 * Resources prefab, taking UIFirstPage.instance.signTimes minus one as today's index. Earlier days
 * show as claimed; today gets the wood markers, the colour icon and, if a claim is pending, a
 * claim button; later days lose their claim flag. Claiming pays today's reward, marks the day
 * claimed and clears UIFirstPage.instance.bToClaim. Cancel or the back key hides the panel through
 * DynamicLoadUI.
 */
using UnityEngine;

public class DailyLoginUI : UI_Logic {

	public static DailyLoginUI instance;
	
	private CAudio m_oAudio;
	
	public GameObject objDayUIParent;
	
	public Texture textureEnableClaim;
	public Texture textureDisableClaim;
	
	public Texture textureGrayIcon;
	public Texture textureColorIcon;
		
	public GameObject oCancel;
	
	ClickButton clickbtnCancel;
	ClickButton clickbtnClaim;
	
	GameObject oCurClaim;
	GameObject oCurClaimFlag;
	GameObject oIcon;
	
	GameObject oWoodTop;
	GameObject oWoodDown;
	GameObject oWoodArrow;
    GameObject[] arrWoodTop = new GameObject[TOTAL_SIGN_TIMES];
    GameObject[] arrWoodDown = new GameObject[TOTAL_SIGN_TIMES];
    GameObject[] arrWoodArrow = new GameObject[TOTAL_SIGN_TIMES];
    
	GameObject[] arrClaimFlag = new GameObject[TOTAL_SIGN_TIMES];
	GameObject[] arrWhiteArrow = new GameObject[TOTAL_SIGN_TIMES];
	
	/// <summary>
	/// Days with an index below this keep coinFlagLess and the rest keep coinFlagMore; with 3, days
	/// 1 to 3 show less and days 4 and 5 show more.
	/// </summary>
	const int ICON_BOUNDRY  = 3;
	
	//The maximun sign in times as in CUIShopEquip version one... 9 july 2013;
	public const int TOTAL_SIGN_TIMES = 5;

    /// <summary>
    /// Reward for day index i. Only the first TOTAL_SIGN_TIMES entries are read, so day 1 pays 500
    /// and day 5 pays 1500.
    /// </summary>
    int[] arrDailyReward = new int[7] { 500, 750, 1000, 1250, 1500, 1750, 2000 };
	
	public 	int  signTimes = 1;
	
	public bool bClaimComplete =true;
	
	void  Awake (){
		instance = this;	
	}
	// Use this for initialization
	void  Start (){
		m_oAudio = CUIScenceAudio.instance;
		Init();
		// With nothing waiting to be claimed, today's item starts out shown as already claimed.
		if(!UIFirstPage.instance.bToClaim){
			CompleteClaim();
		}
	}
	
	void RefreshSignData()
	{
		// Days before iCurDayIndex show their claim flag. The wood markers are hidden for every day
		// and shown again for today only when bToClaim is set. An iCurDayIndex of -1 skips the
		// white-arrow step.
		int iCurDayIndex = UIFirstPage.instance.signTimes - 1;
		for(int i =0;i< TOTAL_SIGN_TIMES;i ++) {
			
			arrWoodTop[i].active = false;
			arrWoodDown[i].active = false;
			arrWoodArrow[i].active = false;
			if(i<iCurDayIndex) {
				arrClaimFlag[i].active = true;
				arrWhiteArrow[i].active = false;
			}else {
				if(arrClaimFlag[i] != null){
					arrClaimFlag[i].active = false;
				}
			}
		}
		// The last day's white arrow is always hidden, matching the i == 4 rule in findTransform.
		arrWhiteArrow[4].active = false;
		if(iCurDayIndex>=0){
			arrWhiteArrow[iCurDayIndex].active = false;
		}
		
		if(UIFirstPage.instance.bToClaim){
			if(oCurClaim != null ){
				oCurClaim.guiTexture.texture = textureEnableClaim;
			}
			if(oCurClaimFlag != null){
				oCurClaimFlag.active = false;
			}
			if(oIcon != null){
				oIcon.guiTexture.texture = textureColorIcon;
			}
			if(oWoodTop != null){
				oWoodTop.active = true;
			}
			if(oWoodDown != null){
				oWoodDown.active = true;
			}
			if(oWoodArrow != null){
				oWoodArrow.active = true;
			}
		}
	}
	
	public override void  findTransform()
	{
		string sRemark = "textRemark";
		string sWoodTop = "woodTop";
		string sWoodDown = "woodDown";
		string sClaim = "claim";
		string sClaimFlag = "claimFlag";
		string sIcon = "bigIcon";
		string sWoodArrow = "woodArrow";
		string sWhiteArrow = "whiteArrow";
		string sReward = "textReward";
		string sMore = "coinFlagMore";
		string sLess = "coinFlagLess";
		
		string sPath = "UI/LoginDayItemUI";
		
		Object prefab = Resources.Load(sPath, typeof(GameObject));
		GameObject[] arrDayUI = new GameObject[7];
		
		// Example: signTimes 3 gives index 2. Days 1 and 2 keep their claim flag and gray icon,
		// day 3 is today, and days 4 and 5 have their claim flag destroyed.
		int curDayIndex = UIFirstPage.instance.signTimes -1;
		
		for(int i = 0;i< TOTAL_SIGN_TIMES;i ++){
			
			arrDayUI[i] = GameObject.Instantiate(prefab) as GameObject;
			
			arrDayUI[i].transform.localPosition = new Vector3(i * 0.2f,0,0);
			arrDayUI[i].transform.parent = objDayUIParent.transform;
			
			
			foreach (Transform child in arrDayUI[i].transform) {
				
				//set remark
				if(sRemark.Equals(child.name)){
					child.guiText.text = "Day " + (i + 1);
					
				//set claim flag
				}else if(sClaimFlag.Equals(child.name)){
					// Today's flag is kept hidden so CompleteClaim can show it. Later days' flags
					// are destroyed, leaving their arrClaimFlag entries null, so RefreshSignData
					// null-checks them.
					if( i >=  curDayIndex ){
						child.gameObject.SetActiveRecursively(false);
						if(i == curDayIndex){
							oCurClaimFlag = child.gameObject;
							arrClaimFlag[i] = child.gameObject;
						}else{
							Destroy(child.gameObject);
						}
					}else{
						arrClaimFlag[i] = child.gameObject;
					}
				
				}else if(sWoodTop.Equals(child.name)){
					
					arrWoodTop[i] = child.gameObject;
					if(i != curDayIndex){
						child.gameObject.SetActiveRecursively(false);
					}else{
						oWoodTop = child.gameObject;
					}
					
				}else if(sWoodDown.Equals(child.name)){
					
					arrWoodDown[i] = child.gameObject;
					if(i != curDayIndex){
						child.gameObject.SetActiveRecursively(false);
					}else{
						oWoodDown = child.gameObject;
					}
				//set claim
				}else if(i == curDayIndex && sClaim.Equals(child.name)){
					//canClaim
					if(UIFirstPage.instance.bToClaim){
							child.guiTexture.texture = textureEnableClaim;
							clickbtnClaim = child.gameObject.AddComponent<ClickButton>();
							clickbtnClaim.m_iSign = UI_Sign.DAILY_LOGIN_UI_CLAIM;
		                    commonClickBtnDelegateSet(clickbtnClaim);
	                }
					oCurClaim = child.gameObject;
					
				}else if(sIcon.Equals(child.name)){
					
					if( i < curDayIndex ){
						child.guiTexture.texture = textureGrayIcon;
					}else if(i == curDayIndex){
						oIcon = child.gameObject;
					}
					
				//set wood arrow
				}else if(sWoodArrow.Equals(child.name)){
					arrWoodArrow[i] = child.gameObject;
					if(i != curDayIndex){
						child.gameObject.SetActiveRecursively(false);
					}else{
						oWoodArrow = child.gameObject;
					}
				//set white arrow
				}else if(sWhiteArrow.Equals(child.name)){
					// Arrows are hidden for today, every earlier day and the last day, so only
					// future days before the last keep one.
					if(i <= curDayIndex || i == 4){
						child.gameObject.SetActiveRecursively(false);
					}
					arrWhiteArrow[i] = child.gameObject;
				}else if(sReward.Equals(child.name)){
					child.guiText.text = arrDailyReward[i].ToString();
				}else if(sMore.Equals(child.name)){
					if(i<ICON_BOUNDRY){
						Destroy(child.gameObject);
					}
				}else if(sLess.Equals(child.name)){
					if(i >= ICON_BOUNDRY){
						Destroy(child.gameObject);
					}
				}
			}
		}
		clickbtnCancel = oCancel.AddComponent<ClickButton>();
		clickbtnCancel.m_iSign = UI_Sign.DAILY_LOGIN_UI_CANCEL;
        commonClickBtnDelegateSet(clickbtnCancel);
	}
	// Update is called once per frame
	void Update (){
		
		if(UIFirstPage.bWaitLoadEnd){
			return ;
		}
		
		// The back key first closes the platform's small full-screen view if it is showing; only
		// when none is showing does it close this panel.
		if(InputAndroidEscape()){
			if (Platform.isFullScreenSmallShowing())
            {
                Platform.hideFullScreenSmall();
            }
            else
            {
                OnCancel();
            }
		}
	}
	
	void  OnCancel (){
		DynamicLoadUI.instance.InactiveDailyLoginUI();
		UIFirstPage.instance.bDisplayChildUI = false;
		UIFirstPage.instance.ShowOrHideNetworkFlag();
	}
	
	void CompleteClaim(){
		// oCurClaim, oCurClaimFlag, oIcon and the wood fields are set only when today's index is 0
		// to 4, so this needs such a signTimes.
		oCurClaim.guiTexture.texture = textureDisableClaim;
		oCurClaimFlag.active = true;
		oIcon.guiTexture.texture = textureGrayIcon;
		
		oWoodTop.active = false;
		oWoodDown.active = false;
		oWoodArrow.active = false;
	}
	
	public override bool commonTouchButton(BaseButton baseObj){
		// Touches are refused while the UI is locked or the first page is still loading.
		if(ShiftUiWithBackground.g_bLockUI || UIFirstPage.bWaitLoadEnd){
			return false;
		}
		return true;
	}
	
	public void RefreshUI()
	{
		RefreshSignData();
	}
	
	public override  void  commonClickButton(BaseButton baseObj){
		
		m_oAudio.PlaySound(EuAudioType.enum_type_btn_stone);
		switch(baseObj.m_iSign){
		case UI_Sign.DAILY_LOGIN_UI_CLAIM:      // claim
			CompleteClaim();
			
			int days = UIFirstPage.instance.signTimes -1;
			// For a signTimes outside 1 to 5 no reward is paid, but the claim is still marked
			// done.
			if(days >= 0 && days < TOTAL_SIGN_TIMES)
				CFileData.SetCoinCount(arrDailyReward[days]);
			
			// Disabling the button stops a second claim from the same panel.
			clickbtnClaim.gameObject.GetComponent<ClickButton>().enabled = false;
			
			//report
			Platform.setDailyBonusDay();

			UIFirstPage.instance.bToClaim = false;
			
			DynamicLoadUI.instance.InactiveDailyBonusAwakeUI();
			
			break;
		case UI_Sign.DAILY_LOGIN_UI_CANCEL:  // cancel
			OnCancel();
			break;
		}
	}
	public override  void  commonDragButton(BaseButton baseObj){
		switch (baseObj.m_iSign) {
		case UI_Sign.DAILY_LOGIN_UI_CLAIM:

			break;
		}
	}
	
	public override void commonLeaveButton(BaseButton baseObj)
    {
		switch (baseObj.m_iSign) {
		case UI_Sign.DAILY_LOGIN_UI_CLAIM:
			
		
			break;
			
		}
	}
}
