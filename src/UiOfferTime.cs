using UnityEngine;

/// <summary>
/// The limited-time offer popup: the third horse (id 2) at half price while the offer lasts. Pay
/// buys it, or with too few coins opens the coin shop, whose back returns here; cancel closes the
/// popup and tells the screen below through bCancel.
/// </summary>
public class UiOfferTime : UI_Logic
{
	public static bool bCancel = false;
	/// <summary>
	/// Whether a shop, rather than the stable, opened the popup.
	/// </summary>
	public static bool bFromShopUI = false;
	const int OFFER_HORSE_ID = 2;

	CAudio m_oAudio;
	public GameObject objOfferOp;
	public GUIText textOfTime;

	void Start()
	{
		m_oAudio = CUIScenceAudio.instance;
		Init();
	}

	void Update()
	{
		textOfTime.text = CFileData.CheckOfferTime();
		if (!CFileData.bShowOfferTime)
		{
			DynamicLoadUI.instance.InactiveOfferTimeUI();
			return;
		}
		if (InputAndroidEscape())
		{
			OnCancel();
		}
	}

	int GetOfferPrice()
	{
		return (int)(PlayerHorseData.arrHorseInformation[OFFER_HORSE_ID].iPrice * 0.5f);
	}

	public override void findTransform()
	{
		foreach (Transform child in objOfferOp.transform)
		{
			ClickButton clickBtn = child.gameObject.AddComponent<ClickButton>();
			clickBtn.m_iSign = child.name == "pay" ? UI_Sign.OFFERTIME_UI_PAY : UI_Sign.OFFERTIME_UI_CANCEL;
			commonClickBtnDelegateSet(clickBtn);
		}
	}

	public override bool commonTouchButton(BaseButton baseObj)
	{
		return !ShiftUiWithBackground.g_bLockUI;
	}

	public override void commonClickButton(BaseButton baseObj)
	{
		m_oAudio.PlaySound(EuAudioType.enum_type_btn_stone);
		if (baseObj.m_iSign == UI_Sign.OFFERTIME_UI_PAY)
		{
			OnPay();
		}
		else
		{
			OnCancel();
		}
	}

	public override void commonLeaveButton(BaseButton baseObj)
	{
	}

	void OnCancel()
	{
		bCancel = true;
		DynamicLoadUI.instance.InactiveOfferTimeUI();
	}

	/// <summary>
	/// A purchase ends the offer and moves the horse into the owned stalls.
	/// </summary>
	void OnPay()
	{
		DynamicLoadUI.instance.InactiveOfferTimeUI();
		if (CFileData.coinCount >= GetOfferPrice())
		{
			CGameData.GetInstance().unlockHorseComplete(OFFER_HORSE_ID, GetOfferPrice());
			CFileData.CheckOfferTime();
			CloneHorseInStable.instance.MoveUnlockHorseDataToTop();
			m_oAudio.PlaySound(EuAudioType.enum_type_gain_coin);
			UiMain.bRefreshData = true;
			UiMain.bResetData = true;
			if (ShopWithToolUI.instance != null)
			{
				ShopWithToolUI.instance.RefreshUI();
			}
			if (ShopWithDollarUi.instance != null)
			{
				ShopWithDollarUi.instance.RefreshUI();
			}
			return;
		}
		// 金币不足, 去金币商店; 商店返回时再打开优惠界面
		if (DynamicLoadUI.euCurShowOffTimeUI == EuEnableUI.enum_ui_shop_dollar)
		{
			return;
		}
		DynamicLoadUI.euShopPriviourUI = EuEnableUI.enum_ui_offtime;
		if (bFromShopUI)
		{
			DynamicLoadUI.instance.InactiveShopWithToolUI();
		}
		else
		{
			DynamicLoadUI.instance.InactiveMainUI();
		}
		DynamicLoadUI.instance.ActiveShopWithDollarUI();
	}
}
