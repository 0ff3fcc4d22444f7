/*
 * Runs the paid coin shop screen: it wires click buttons onto named children of a parent object,
 * gives pressed cards and labels a down look, and routes clicks to the offer, tool-shop and
 * video-ad screens or to a native purchase call. Start calls Init and then reads the game data,
 * and RefreshUI needs that data to fill the star text. A card click sends a product id to an
 * Android billing helper, which calls OnPurchaseSuccess on this object by name to award coins. The
 * static flags in ShiftUiWithBackground and DynamicLoadUI are shared with other screens and decide
 * when touches are ignored.
 */
using UnityEngine;

public class ShopWithDollarUi : UI_Logic {
	/// <summary>
	/// Set in Awake and cleared in OnDestroy only if it still points at this object, so a newer
	/// copy is not cleared by an older one being destroyed.
	/// </summary>
	public static ShopWithDollarUi instance;
	CAudio m_oAudio;
	public GameObject objShopWithDollarUiOpParent;
	public Texture textureSelectOffertime;
	public Texture textureNoSelectOffertime;
    public GUIText textCoinCount;
	public GameObject oOfferLight;
    public GUIText textOfTime;
    public GUIText textOfCoin;
    public GUIText textOfHorse;
	/// <summary>
	/// Index-parallel with arrTransTextPay: entry i is the remark text of card i (0 to 5), and
	/// ShowTextDownEffect moves both entries for the same i.
	/// </summary>
	public Transform[] arrTransTextRemark;
	/// <summary>
	/// The original scale and position of the one remark text that is pressed, restored by
	/// ShowTextUpEffect; vtOriScalePay and vtOriPosPay do the same for the pay text.
	/// </summary>
	private Vector3 vtOriScale;
	private Vector3 vtOriPos;
	public Transform[] arrTransTextPay;
	private Vector3 vtOriScalePay;
	private Vector3 vtOriPosPay;
	/// <summary>
	/// True while a card's texts are in their pressed state, so a second press cannot overwrite the
	/// saved originals before the first is restored.
	/// </summary>
	private bool bDown = false;


	public Transform[] arrTransWealthOneChild;	
	public Transform[] arrTransWealthTwoChild;		
	public Transform[] arrTransWealthThreeChild;		
	public Transform[] arrTransWealthFourChild;		
	public Transform[] arrTransWealthFiveChild;		
	public Transform[] arrTransWealthSixChild;		
	ClickButton clickbtnBack;
	ClickButton clickbtnDailytask;
	ClickButton clickbtnStore;
	ClickButton clickbtnCoin;
	ClickButton clickbtnHorse;
	ClickButton clickbtnOffertime;	
	ClickButton clickbtnWealthOne;		
	ClickButton clickbtnWealthTwo;		
	ClickButton clickbtnWealthThree;		
	ClickButton clickbtnWealthFour;		
	ClickButton clickbtnWealthFive;		
	ClickButton clickbtnWealthSix;
	ClickButton clickbtnVideoAD;
	
	GameObject objVideoAdLight;
	CGameData gameDataObj;
	public GUIText textStar;
	void Awake () {
		instance = this;
	}
	
	void OnDestroy () {
		if (instance == this) {
			instance = null;
		}
	}
	// Use this for initialization
	void Start () {
		// Init runs before gameDataObj is assigned, and RefreshUI below reads gameDataObj, so the
		// assignment must stay ahead of that call.
		m_oAudio = CUIScenceAudio.instance;
		Init ();
        gameDataObj = CGameData.GetInstance();
        Debug.Log("log--ShopWithDollarUi--Awake==" + gameObject.name);
        // When offers are off, the offer button and its light are destroyed and the fields are
        // nulled, so the null checks in DealBack, Update and ResetClickbtnOfferTime skip them from
        // then on.
        if (!CFileData.bShowOfferTime)
        {
            if (clickbtnOffertime != null)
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
        }
        RefreshUI(); 
        OnChinesization();
	}
	
	// Update is called once per frame
	void Update () {
        // While the offer-time or video-ad overlay is up, this screen neither updates its
        // countdown text nor handles the escape key.
        if (DynamicLoadUI.bShowOffertimeUI || DynamicLoadUI.bShowVideoADUI)
        {
            return;
        }
		if (CFileData.bShowOfferTime) {
	        textOfTime.text = CFileData.CheckOfferTime();//限时优惠
	    }
        // The cancel flag is cleared here once it has been handled, so the offer button texture is
        // reset only once per cancel.
        if (UiOfferTime.bCancel) {
            if (clickbtnOffertime != null) {
                clickbtnOffertime.guiTexture.texture = textureNoSelectOffertime;
                UiOfferTime.bCancel = false;
			}
		}
		if (InputAndroidEscape ()) {			
			DealBack();
			return;
        }
	}
	
	/// <summary>
	/// The offer button and text play their leaving animations before the delayed shift, and the
	/// light is hidden at once.
	/// </summary>
	void DealBack() {
		if (clickbtnOffertime != null) {
			clickbtnOffertime.animation.Play("OfferTimeUpUI");
			textOfTime.animation.Play("OfferTimeUpText");
            oOfferLight.active = false;
		}
		ShiftUI("BackTOPriviousUi");
	}
	
	public void RefreshCoinCount() {
	    textCoinCount.text = CFileData.coinCount.ToString();	
    }
	
	/// <summary>
	/// Safe to call more than once: the offer-removal block runs only while clickbtnOffertime is
	/// still non-null. It also turns off stable horse sounds, which BackTOPriviousUi turns back on.
	/// </summary>
	public void RefreshUI() {
		RefreshCoinCount ();
	    textStar.text = gameDataObj.ShowStar();
        if (!CFileData.bShowOfferTime) {
            if (clickbtnOffertime != null)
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
		}
        horseAnimationInStable.bPlaySound = false;
    }

	/// <summary>
	/// Only children whose names match exactly get a ClickButton, a sign and the shared delegate;
	/// any other child is left alone.
	/// </summary>
	public override void findTransform() {	
		string tBack = "back";
		string tDailytask = "dailytask";
		string tStore = "store";
		string tCoin = "coin";
		string tHorse = "horse";
		string tOffertime = "offertime";

		string tCardOne = "card1";
		string tCardTwo = "card2";
		string tCardThree = "card3";
		string tCardFour = "card4";
		string tCardFive = "card5";
		string tCardSix = "card6";
		foreach (Transform child in objShopWithDollarUiOpParent.GetComponent<Transform>()) {
			if (tBack.Equals(child.gameObject.name)) {
				clickbtnBack = child.gameObject.AddComponent<ClickButton>();
				clickbtnBack.m_iSign = UI_Sign.SHOP_WITH_DOLLAR_UI_BACK;
				commonClickSet(clickbtnBack);
			} else if (tDailytask.Equals(child.gameObject.name)) {
				clickbtnDailytask = child.gameObject.AddComponent<ClickButton>();
				clickbtnDailytask.m_iSign = UI_Sign.SHOP_WITH_DOLLAR_UI_DAILYTASK;
				commonClickSet(clickbtnDailytask);
			} else if (tStore.Equals(child.gameObject.name)) {
				clickbtnStore = child.gameObject.AddComponent<ClickButton>();
				clickbtnStore.m_iSign = UI_Sign.SHOP_WITH_DOLLAR_UI_STORE;
				commonClickSet(clickbtnStore);
			} else if (tCoin.Equals(child.gameObject.name)) {
				clickbtnCoin = child.gameObject.AddComponent<ClickButton>();
				clickbtnCoin.m_iSign = UI_Sign.SHOP_WITH_DOLLAR_UI_COIN;
				commonClickSet(clickbtnCoin);
			} else if (tHorse.Equals(child.gameObject.name)) {
				clickbtnHorse = child.gameObject.AddComponent<ClickButton>();
				clickbtnHorse.m_iSign = UI_Sign.SHOP_WITH_DOLLAR_UI_TOOL;
				commonClickSet(clickbtnHorse);
			} else if (tOffertime.Equals(child.gameObject.name)) {
				clickbtnOffertime = child.gameObject.AddComponent<ClickButton>();			
				clickbtnOffertime.m_iSign = UI_Sign.SHOP_WITH_DOLLAR_UI_OFFERTIME;
				commonClickSet(clickbtnOffertime);
                // ResetRect is retried at three spaced delays, and each try does nothing if the
                // offer button has been destroyed in the meantime.
                Invoke("ResetClickbtnOfferTime", 0.6f);
                Invoke("ResetClickbtnOfferTime", 0.8f);
                Invoke("ResetClickbtnOfferTime", 1.0f);
			} else if (tCardOne.Equals(child.gameObject.name)) {
				clickbtnWealthOne = child.gameObject.AddComponent<ClickButton>();			
				clickbtnWealthOne.m_iSign = UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_ONE;
				commonClickSet(clickbtnWealthOne);
			} else if (tCardTwo.Equals(child.gameObject.name)) {
				clickbtnWealthTwo = child.gameObject.AddComponent<ClickButton>();			
				clickbtnWealthTwo.m_iSign = UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_TWO;
				commonClickSet(clickbtnWealthTwo);
			} else if (tCardThree.Equals(child.gameObject.name)) {
				clickbtnWealthThree = child.gameObject.AddComponent<ClickButton>();			
				clickbtnWealthThree.m_iSign = UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_THREE;
				commonClickSet(clickbtnWealthThree);
			} else if (tCardFour.Equals(child.gameObject.name)) {
				clickbtnWealthFour = child.gameObject.AddComponent<ClickButton>();			
				clickbtnWealthFour.m_iSign = UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_FOUR;
				commonClickSet(clickbtnWealthFour);
			} else if (tCardFive.Equals(child.gameObject.name)) {
				clickbtnWealthFive = child.gameObject.AddComponent<ClickButton>();			
				clickbtnWealthFive.m_iSign = UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_FIVE;
				commonClickSet(clickbtnWealthFive);
			} else if (tCardSix.Equals(child.gameObject.name)) {
				clickbtnWealthSix = child.gameObject.AddComponent<ClickButton>();			
				clickbtnWealthSix.m_iSign = UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_SIX;
				commonClickSet(clickbtnWealthSix);
            } else if ("videoad".Equals(child.gameObject.name)) {
                clickbtnVideoAD = child.gameObject.AddComponent<ClickButton>();
                clickbtnVideoAD.m_iSign = UI_Sign.VIDEO_AD;
                commonClickSet(clickbtnVideoAD);
            }
        }
        // Needs a child named "g" and a "videoad" child that carries a VideoBtn component; the
        // light is handed to that component before the platform check may destroy both.
        objVideoAdLight = objShopWithDollarUiOpParent.transform.FindChild("g").gameObject;
        clickbtnVideoAD.GetComponent<VideoBtn>().Init(objVideoAdLight);
        RefreshVideoBtnStatus();
        if (!Platform.IsShowVideoBtn())
        {
            objVideoAdLight.SetActiveRecursively(false);
            clickbtnVideoAD.gameObject.SetActiveRecursively(false);
            Destroy(clickbtnVideoAD.gameObject);
            Destroy(objVideoAdLight);
        }
    }
    public void RefreshVideoBtnStatus() {
        if (clickbtnVideoAD != null)
        {
            clickbtnVideoAD.GetComponent<VideoBtn>().RefreshBunStatus();
        }
    }
    /// <summary>
    /// Invoked by name from findTransform, so renaming it breaks those delayed calls.
    /// </summary>
    private void ResetClickbtnOfferTime() {
        if (clickbtnOffertime != null) {
            clickbtnOffertime.ResetRect();
        }
    }
	void commonClickSet(ClickButton btn) {
		commonClickBtnDelegateSet(btn);
	}
	
	/// <summary>
	/// Returning false rejects the touch. Every touch is rejected while a screen shift locks the UI
	/// or an overlay is shown, and the video-ad touch is accepted only when an ad is ready.
	/// </summary>
	override public bool commonTouchButton(BaseButton baseObj) {	
        if (ShiftUiWithBackground.g_bLockUI) {
            return false;
        }  	
        if (DynamicLoadUI.bShowOffertimeUI || DynamicLoadUI.bShowVideoADUI) {
            return false;
        }  
		switch (baseObj.m_iSign) {
			case UI_Sign.SHOP_WITH_DOLLAR_UI_BACK:
				break;	
			case UI_Sign.SHOP_WITH_DOLLAR_UI_DAILYTASK:
				break;			
			case UI_Sign.SHOP_WITH_DOLLAR_UI_STORE:
				break;
			case UI_Sign.SHOP_WITH_DOLLAR_UI_COIN:
				ButtonUpDownState.DownStateOfText(textOfCoin);	
				break;
			case UI_Sign.SHOP_WITH_DOLLAR_UI_TOOL:				
                ButtonUpDownState.DownStateOfText(textOfHorse);
                break;
			case UI_Sign.SHOP_WITH_DOLLAR_UI_OFFERTIME:
				clickbtnOffertime.guiTexture.texture = textureSelectOffertime;
                ButtonUpDownState.DownStateOfText(textOfTime);
                break;
			case UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_ONE:
				// Card presses push the card's child transforms down using the button's pixel
				// inset and then shrink its texts; commonLeaveButton undoes both.
				ButtonUpDownState.BtnDownState(arrTransWealthOneChild, 0, true, clickbtnWealthOne.guiTexture.pixelInset.x, clickbtnWealthOne.guiTexture.pixelInset.y, false);
				ShowTextDownEffect(0);
				break;		
			case UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_TWO:
				ButtonUpDownState.BtnDownState(arrTransWealthTwoChild, 1, true, clickbtnWealthTwo.guiTexture.pixelInset.x, clickbtnWealthTwo.guiTexture.pixelInset.y, false);
				ShowTextDownEffect(1);
                break;		
			case UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_THREE:
				ButtonUpDownState.BtnDownState(arrTransWealthThreeChild, 1, true, clickbtnWealthThree.guiTexture.pixelInset.x, clickbtnWealthThree.guiTexture.pixelInset.y, false);
				ShowTextDownEffect(2);
                break;		
			case UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_FOUR:
				ButtonUpDownState.BtnDownState(arrTransWealthFourChild, 1, true, clickbtnWealthFour.guiTexture.pixelInset.x, clickbtnWealthFour.guiTexture.pixelInset.y, false);
				ShowTextDownEffect(3);
                break;		
			case UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_FIVE:
				ButtonUpDownState.BtnDownState(arrTransWealthFiveChild, 1, true, clickbtnWealthFive.guiTexture.pixelInset.x, clickbtnWealthFive.guiTexture.pixelInset.y, false);
				ShowTextDownEffect(4);
                break;		
			case UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_SIX:
				ButtonUpDownState.BtnDownState(arrTransWealthSixChild, 1, true, clickbtnWealthSix.guiTexture.pixelInset.x, clickbtnWealthSix.guiTexture.pixelInset.y, false);
				ShowTextDownEffect(5);
                break;
            case UI_Sign.VIDEO_AD:
                return Platform.g_bAdIsReady;
        }
		return true;
	}
	/// <summary>
	/// Example: a text scaled (1,1,1) becomes (0.9,0.9,0.9), the remark text moves up 0.007 in
	/// world y, and the pay text moves 0.015 left and down. Out-of-range indexes are ignored.
	/// </summary>
	void ShowTextDownEffect(int index) {
		if (bDown || index < 0 || index >= arrTransTextRemark.Length) {
			return;
		}
		float fScale = 0.9f;
		vtOriScale = arrTransTextRemark[index].localScale;
		arrTransTextRemark[index].localScale = vtOriScale * fScale;
		vtOriPos = arrTransTextRemark[index].position;
		arrTransTextRemark[index].position = new Vector3(vtOriPos.x, vtOriPos.y + 0.007f, vtOriPos.z);
		
		vtOriScalePay = arrTransTextPay[index].localScale;
		arrTransTextPay[index].localScale = vtOriScalePay * fScale;
		vtOriPosPay = arrTransTextPay[index].position;
		arrTransTextPay[index].position = new Vector3(vtOriPosPay.x - 0.015f, vtOriPosPay.y - 0.015f, vtOriPosPay.z);
		
		bDown = true;
	}
	/// <summary>
	/// Restores the single saved scale and position, so it has to be called with the same index
	/// that ShowTextDownEffect shrank.
	/// </summary>
	void ShowTextUpEffect(int index) {
		if (!bDown || index < 0 || index >= arrTransTextRemark.Length) {
			return;
		}
		arrTransTextRemark[index].localScale = vtOriScale;
		arrTransTextRemark[index].position = vtOriPos;
		
		arrTransTextPay[index].localScale = vtOriScalePay;
		arrTransTextPay[index].position = vtOriPosPay;
		
        bDown = false;
	}
	
	override public void commonDragButton(BaseButton baseObj) {
	}
	
	/// <summary>
	/// Refreshes the tool shop first if it already exists, then swaps the two screens.
	/// </summary>
	void ShiftToolUI() {
        if (ShopWithToolUI.instance != null)
        {
            ShopWithToolUI.instance.RefreshUI();
        }
        DynamicLoadUI.instance.ActiveShopWithToolUI();
        DynamicLoadUI.instance.InactiveShopWithDollarUI();  
	}
	/// <summary>
	/// Cards get the wood sound and every other button gets the stone sound; the range test needs
	/// the six card signs to be numbered one after another in UI_Sign.
	/// </summary>
	override public void commonClickButton(BaseButton baseObj) {
        Debug.Log ("log--按钮是commonClickButton==" + baseObj.m_iSign);
		if (baseObj.m_iSign >= UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_ONE && baseObj.m_iSign <= UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_SIX) {
			m_oAudio.PlaySound(EuAudioType.enum_type_btn_wood);
		} else {
			m_oAudio.PlaySound(EuAudioType.enum_type_btn_stone);
		}
		switch (baseObj.m_iSign) {
		case UI_Sign.SHOP_WITH_DOLLAR_UI_BACK:
	        DealBack();
	        break;
			
		case UI_Sign.SHOP_WITH_DOLLAR_UI_DAILYTASK:
			
	        break;
		
		case UI_Sign.SHOP_WITH_DOLLAR_UI_STORE:
			
	        break;
		
		case UI_Sign.SHOP_WITH_DOLLAR_UI_COIN:
			
	        break;
		
		case UI_Sign.SHOP_WITH_DOLLAR_UI_TOOL:
			// The tool shop is opened 0.1 seconds later, through ShiftToolUI.
			Invoke("ShiftToolUI", 0.1f);
	        break;
			
		case UI_Sign.SHOP_WITH_DOLLAR_UI_OFFERTIME:
	        // The flag is set before the offer screen is activated so that screen knows it was
	        // opened from here.
	        UiOfferTime.bFromShopUI = true;
            DynamicLoadUI.instance.ActiveOfferTimeUI();
	        break;
			
		case UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_ONE:
            BuyCoin(0);
	        break;
			
		case UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_TWO:
            BuyCoin(1);
	        break;
			
		case UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_THREE:
            BuyCoin(2);
	        break;
			
		case UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_FOUR:
            BuyCoin(3);
	        break;
			
		case UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_FIVE:
            BuyCoin(4);
	        break;
			
		case UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_SIX:
            BuyCoin(5);
	        break;
        case UI_Sign.VIDEO_AD:
            if (Platform.g_bAdIsReady) {
                Platform.PlayAd();
                // Records this screen as the one under the ad, but only when an ad is actually
                // played.
                DynamicLoadUI.euBelowVideoAdUI= EuEnableUI.enum_ui_shop_dollar;
            }
            break;
		}
	}
    /// <summary>
    /// The price table is used only to bound the index to 0 to 5. Example: index 2 sends product
    /// "coins_2" to the billing helper.
    /// </summary>
    private void BuyCoin(int index) {
        int[] arrPrice = new int[] { 5000, 13800, 30000, 65000, 175000, 375000 };
        if (index < 0 || index >= arrPrice.Length) {
            return;
        }
        Debug.Log ("log--开始购买产品==" + index);
        AndroidJavaClass tempClass = new AndroidJavaClass("org.roid.purchase.PurchaseHelper");
		// These two statics give the Java helper this object's name and the name of the method it
		// calls back after a purchase.
		tempClass.SetStatic("purchaseObject", gameObject.name);
		tempClass.SetStatic("purchaseFunction", "OnPurchaseSuccess");
		AndroidJavaClass jc = new AndroidJavaClass("org.roid.hms.billing.HMSBillingManager");
		jc.CallStatic("payNew", "coins_" + index);
    }
	/// <summary>
	/// Undoes the press look that commonTouchButton applied for the coin, tool, offer and card
	/// buttons; other signs need nothing undone.
	/// </summary>
	override public void commonLeaveButton(BaseButton baseObj) {
        switch (baseObj.m_iSign) {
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
			case UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_ONE:
				ButtonUpDownState.BtnUpState(arrTransWealthOneChild, false);
				ShowTextUpEffect(0);
				break;		
			case UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_TWO:
				ButtonUpDownState.BtnUpState(arrTransWealthTwoChild, false);
                ShowTextUpEffect(1);
                break;		
			case UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_THREE:
				ButtonUpDownState.BtnUpState(arrTransWealthThreeChild, false);
                ShowTextUpEffect(2);
                break;		
			case UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_FOUR:
				ButtonUpDownState.BtnUpState(arrTransWealthFourChild, false);
                ShowTextUpEffect(3);
                break;		
			case UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_FIVE:
				ButtonUpDownState.BtnUpState(arrTransWealthFiveChild, false);
                ShowTextUpEffect(4);
                break;		
			case UI_Sign.SHOP_WITH_DOLLAR_UI_WEALTH_SIX:
				ButtonUpDownState.BtnUpState(arrTransWealthSixChild, false);
                ShowTextUpEffect(5);
                break;
		}
	}
	/// <summary>
	/// Runs only while shifting is enabled. It locks the UI, starts the background, schedules the
	/// named method after 0.5 seconds, and disables shifting, so a second back press in that time
	/// does nothing.
	/// </summary>
	void ShiftUI(string strFunctionName) {
		if (ShiftUiWithBackground.g_bEnableShift) {
			ShiftUiWithBackground.fStartTime = Time.time;
			ShiftUiWithBackground.g_bLockUI = true;
			DynamicLoadUI.instance.ActiveBlackgroundUI();
		    Invoke(strFunctionName, 0.5f);
			ShiftUiWithBackground.g_bEnableShift = false;
		}
	}
	
	/// <summary>
	/// Hides this screen and reopens the one recorded in euShopPriviourUI, setting that screen's
	/// refresh flag first where it has one. The offer-time case opens both the offer screen and the
	/// horse update screen, and an unknown value falls back to the main screen.
	/// </summary>
	void BackTOPriviousUi() {
		horseAnimationInStable.bPlaySound = true;
		gameObject.SetActiveRecursively(false);
		switch (DynamicLoadUI.euShopPriviourUI) {
			case EuEnableUI.enum_ui_main:
				UiMain.bRefreshData = true;
			DynamicLoadUI.instance.ActiveMainUI();
			ShiftHorseOp.GetInstance().SetOpenDoorFlag();
				break;
			case EuEnableUI.enum_ui_level:
				ChooseLevel.bRefreshSmallLevel = true;
			DynamicLoadUI.instance.ActiveLevelUI();
				break;
			case EuEnableUI.enum_ui_level_info:
			DynamicLoadUI.instance.ActiveLevelInfoUI();
				break;
			case EuEnableUI.enum_ui_horse_select:
			DynamicLoadUI.instance.ActiveHorseSelectUI();
				break;
			case EuEnableUI.enum_ui_update_horse:
				UpdateHorse.bShow = true;
			DynamicLoadUI.instance.ActiveUpdateHorseUI();
				break;
			case EuEnableUI.enum_ui_offtime:
			DynamicLoadUI.instance.ActiveOfferTimeUI();
				UpdateHorse.bShow = true;
			DynamicLoadUI.instance.ActiveUpdateHorseUI();
				break;
			default:
				UiMain.bRefreshData = true;
				DynamicLoadUI.instance.ActiveMainUI();
				break;
		}
	}
    /// <summary>
    /// Overwrites the two tab labels and the six price labels at fixed child paths. Transform.Find
    /// returns null for a missing path, and GetComponent then throws.
    /// </summary>
    private void OnChinesization() {
        transform.Find("UiShopWithDollarShow/textCoin").GetComponent<GUIText>().text = "K  L";
        transform.Find("UiShopWithDollarShow/textHorse").GetComponent<GUIText>().text = "u  i";

        transform.Find("UiShopWithDollarShow/off/text1.99").GetComponent<GUIText>().text = "6 $";
        transform.Find("UiShopWithDollarShow/off/text4.99").GetComponent<GUIText>().text = "15 $";
        transform.Find("UiShopWithDollarShow/off/text9.99").GetComponent<GUIText>().text = "30 $";
        transform.Find("UiShopWithDollarShow/off/text19.9").GetComponent<GUIText>().text = "58 $";
        transform.Find("UiShopWithDollarShow/off/text49.9").GetComponent<GUIText>().text = "138 $";
        transform.Find("UiShopWithDollarShow/off/text99.9").GetComponent<GUIText>().text = "258 $";
    }
    /// <summary>
    /// Called back by name from the purchase helper. Example: "coins_2" passes 30000 to
    /// CFileData.SetCoinCount. An unknown id changes no coins, but the coin text is still
    /// refreshed.
    /// </summary>
    private void OnPurchaseSuccess(string productid) {
		Debug.Log ("log--成功购买产品的id是：" + productid);
        if (productid.Equals("coins_0"))
        {
            CFileData.SetCoinCount(5000);
        }
        if (productid.Equals("coins_1"))
        {
            CFileData.SetCoinCount(13800);
        }
        if (productid.Equals("coins_2"))
        {
            CFileData.SetCoinCount(30000);
        }
        if (productid.Equals("coins_3"))
        {
            CFileData.SetCoinCount(65000);
        }
        if (productid.Equals("coins_4"))
        {
            CFileData.SetCoinCount(175000);
        }
        if (productid.Equals("coins_5"))
        {
            CFileData.SetCoinCount(375000);
        }
        RefreshCoinCount();
    }
}
