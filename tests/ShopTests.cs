using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class ShopTests
{
	const string ToolOp = "ShopWithToolUI/UiShopWithToolOp/", ToolShow = "ShopWithToolUI/UiShopWithDollarShow/";
	const string CoinOp = "ShopWithDollarUI/UiShopWithDollarOp/", CoinShow = "ShopWithDollarUI/UiShopWithDollarShow/";
	const string Countdown = @"^47:5\d:\d\d$";

	static GameObject Obj(string path)
	{
		Transform t = DynamicLoadUI.instance.transform.Find(path);
		return t == null ? null : t.gameObject;
	}

	static bool Shown(string path)
	{
		GameObject obj = Obj(path);
		return obj != null && obj.activeInHierarchy;
	}

	static string Text(string path) { return Obj(path).guiText.text; }

	static void Tap(string name) { Assert.True(Program.Tap(name), name); }

	static void Coins(int iCount) { CFileData.SetCoinCount(iCount - CFileData.coinCount); }

	/// <summary>A new game at the title, its offer started at strOfferStart if given.</summary>
	static void Title(string strOfferStart = null)
	{
		World.Empty();
		if (strOfferStart != null)
		{
			PlayerPrefs.SetString("dtOfferStart", strOfferStart);
			CFileData.Load();
		}
		Program.Start();
	}

	/// <summary>Buying a tool opens the confirmation, and the shop ignores taps under it; OK spends the price and shows one more; the back key cancels a purchase at exactly the coins left.</summary>
	[Fact]
	public void ToolBoughtThroughConfirmation()
	{
		Title();
		Tap("start");
		Tap("shop");
		Tap("toolShield");
		Assert.True(Shown("BuyToolConfirmUI"));
		Assert.Equal(ShopWithToolUI.arrToolPrice[1].ToString(), Text("BuyToolConfirmUI/textReward"));
		string strTitle = Text("BuyToolConfirmUI/textTitle");
		Tap("toolAddSpeed");
		Assert.Equal(strTitle, Text("BuyToolConfirmUI/textTitle"));
		Tap("BuyToolConfirmUI/OK");
		Assert.Equal(750, CFileData.coinCount);
		Assert.Equal(1, CFileData.iToolShieldCount);
		Assert.Equal("750", Text(ToolShow + "textCoinCount"));
		Assert.Equal("n  o: 1", Text(ToolShow + "textOfShieldCount"));
		Assert.False(Shown("BuyToolConfirmUI"));

		Tap("toolAddSpeed");
		Assert.True(Shown("BuyToolConfirmUI"));
		Program.Escape();
		Assert.False(Shown("BuyToolConfirmUI"));
		Assert.False(RewardConfirmUI.bWaitClaimReward);
		Assert.True(Shown("ShopWithToolUI"));
		Assert.Equal(750, CFileData.coinCount);
		Assert.Equal("n  o: 0", Text(ToolShow + "textOfAddSpeedCount"));
		World.NoErrors();
	}

	/// <summary>A tool one coin dearer than the coins opens the coin shop with the tip, not the confirmation.</summary>
	[Fact]
	public void ToolRefusedForCoinsOpensCoinShopWithTip()
	{
		Title();
		Coins(ShopWithToolUI.arrToolPrice[2] - 1);
		Tap("start");
		Tap("shop");
		GUIText tip = ShopWithToolUI.instance.textCoinLessTip;
		Tap("toolAutoJump");
		Assert.True(Shown("ShopWithDollarUI"));
		Assert.Null(Obj("ShopWithToolUI"));
		Assert.NotEqual(string.Empty, tip.text);
		Assert.Null(DynamicLoadUI.instance.objBuyToolConfirmUI);
		Assert.Equal(ShopWithToolUI.arrToolPrice[2] - 1, CFileData.coinCount);
		Assert.Equal(0, CFileData.iToolAutoJumpCount);
		World.NoErrors();
	}

	/// <summary>The coin tab and the horse tab swap the shops; back and the back key return to the stable that opened them.</summary>
	[Fact]
	public void TabsSwapShopsAndBackReturnsToStable()
	{
		Title();
		Tap("start");
		Tap("shop");
		Tap("coin");
		Assert.True(Shown("ShopWithDollarUI"));
		Assert.Null(Obj("ShopWithToolUI"));
		Tap("horse");
		Assert.True(Shown("ShopWithToolUI"));
		Assert.Null(Obj("ShopWithDollarUI"));
		Tap("back");
		Assert.True(Shown("MainUI"));
		Assert.Null(Obj("ShopWithToolUI"));
		Tap("store");
		Assert.True(Shown("ShopWithDollarUI"));
		Program.Escape();
		Assert.True(Shown("MainUI"));
		Assert.False(Shown("ShopWithDollarUI"));
		World.NoErrors();
	}

	/// <summary>A coin pack goes to billing, which answers unpaid and adds nothing; the completed purchase adds that pack's coins.</summary>
	[Fact]
	public void CoinPackAddsCoinsOnlyWhenPurchaseCompletes()
	{
		Title();
		Tap("start");
		Tap("store");
		Tap("card3");
		Assert.Equal(2000, CFileData.coinCount);
		Assert.True(AndroidJavaClass.CompletePurchase());
		Assert.Equal(32000, CFileData.coinCount);
		Assert.Equal("32000", Text(CoinShow + "textCoinCount"));
		World.NoErrors();
	}

	/// <summary>The offer counts down on the stable and in the shop; its button opens the popup over a shop that ignores taps; cancel closes it, buying nothing, and the shop takes taps again.</summary>
	[Fact]
	public void OfferShownWithCountdownAndCancelled()
	{
		Title();
		Tap("start");
		Assert.Matches(Countdown, Text("MainUI/ui_display/textOfTime"));
		Tap("shop");
		Assert.Matches(Countdown, Text(ToolShow + "textOfTime"));
		Tap("offertime");
		Assert.True(Shown("OfferTimeUI"));
		Assert.Matches(Countdown, Text("OfferTimeUI/textOfTime"));
		Tap("toolShield");
		Assert.Null(DynamicLoadUI.instance.objBuyToolConfirmUI);
		Tap("OfferTimeUI/offerOp/cancel");
		Assert.False(Shown("OfferTimeUI"));
		Assert.False(DynamicLoadUI.bShowOffertimeUI);
		Assert.False(UiOfferTime.bCancel);
		Assert.False(CFileData.arrbHorseUnlock[2]);
		Assert.Equal(2000, CFileData.coinCount);
		Assert.True(Shown(ToolOp + "offertime"));
		Tap("toolShield");
		Assert.True(Shown("BuyToolConfirmUI"));
		World.NoErrors();
	}

	/// <summary>Pay with too few coins: over the coin shop it only closes the popup; over the tool shop it opens the coin shop, whose back brings the offer again.</summary>
	[Fact]
	public void OfferPaidShortGoesToCoinShopWhoseBackReturnsToOffer()
	{
		Title();
		Tap("start");
		Tap("store");
		Tap("offertime");
		Tap("OfferTimeUI/offerOp/pay");
		Assert.False(Shown("OfferTimeUI"));
		Assert.True(Shown("ShopWithDollarUI"));
		Assert.Equal(EuEnableUI.enum_ui_main, DynamicLoadUI.euShopPriviourUI);
		Tap("horse");
		Tap("offertime");
		Tap("OfferTimeUI/offerOp/pay");
		Assert.Null(Obj("ShopWithToolUI"));
		Assert.True(Shown("ShopWithDollarUI"));
		Assert.Equal(EuEnableUI.enum_ui_offtime, DynamicLoadUI.euShopPriviourUI);
		Tap(CoinOp + "back");
		Assert.True(Shown("OfferTimeUI"));
		Assert.False(Shown("ShopWithDollarUI"));
		Assert.False(CFileData.arrbHorseUnlock[2]);
		Assert.Equal(2000, CFileData.coinCount);
		Tap("OfferTimeUI/offerOp/cancel");
		World.NoErrors();
	}

	/// <summary>Pay with exactly the offer price buys the third horse at half price, ends the offer and takes the offer buttons off the shop and the stable.</summary>
	[Fact]
	public void OfferPaidUnlocksHorseAndOfferButtonsGo()
	{
		Title();
		Tap("start");
		Tap("shop");
		Coins(PlayerHorseData.arrHorseInformation[2].iPrice / 2);
		Tap("offertime");
		Tap("OfferTimeUI/offerOp/pay");
		Assert.True(CFileData.arrbHorseUnlock[2]);
		Assert.Equal(0, CFileData.coinCount);
		Assert.False(CFileData.bShowOfferTime);
		Assert.Equal("0", Text(ToolShow + "textCoinCount"));
		Assert.Null(Obj(ToolOp + "offertime"));
		Assert.False(Shown(ToolShow + "textOfTime"));
		Tap("back");
		Assert.True(Shown("MainUI"));
		Assert.Null(Obj("MainUI/ui_op/offertime"));
		World.NoErrors();
	}

	/// <summary>A saved offer start older than the offer period shows no offer on the stable or in either shop.</summary>
	[Fact]
	public void ExpiredOfferShowsNoOffer()
	{
		Title(DateTime.Now.AddSeconds(-CFileData.OFFER_TIME_SECONDS - 1).ToString("o", CultureInfo.InvariantCulture));
		Tap("start");
		Assert.Null(Obj("MainUI/ui_op/offertime"));
		Tap("store");
		Assert.Null(Obj(CoinOp + "offertime"));
		Assert.False(Shown(CoinShow + "textOfTime"));
		Tap("horse");
		Assert.Null(Obj(ToolOp + "offertime"));
		Assert.False(Shown(ToolShow + "textOfTime"));
		World.NoErrors();
	}

	/// <summary>With no ad ready the video button is gray and its tap shows nothing. The SDK holds one ready: the button lights, its tap plays the ad and opens the reward, the shop under it ignores back, and OK adds 100 coins to the shop's count; the next ad is ready at once.</summary>
	[Fact]
	public void VideoRewardAddsCoinsToScreenBelow()
	{
		Title();
		Platform.g_bAdIsReady = false;
		Tap("start");
		Tap("shop");
		Assert.Same(DynamicLoadUI.instance.textureBrayVideoAdBtn, Obj(ToolOp + "videoad").guiTexture.texture);
		Assert.False(Shown(ToolOp + "g"));
		Tap("videoad");
		Assert.Null(DynamicLoadUI.instance.objVideoADUI);
		Tap("back");
		Platform.g_bAdIsReady = true;
		Tap("shop");
		Assert.Same(DynamicLoadUI.instance.textureLightVideoAdBtn, Obj(ToolOp + "videoad").guiTexture.texture);
		Assert.True(Shown(ToolOp + "g"));
		Tap("videoad");
		Assert.True(Shown("VideoRewardUI"));
		Tap(ToolOp + "back");
		Assert.True(Shown("ShopWithToolUI"));
		Assert.False(ShiftUiWithBackground.g_bLockUI);
		Tap("VideoRewardUI/OK");
		Assert.Equal(2100, CFileData.coinCount);
		Assert.Equal("2100", Text(ToolShow + "textCoinCount"));
		Assert.Null(DynamicLoadUI.instance.objVideoADUI);
		Assert.False(DynamicLoadUI.bShowVideoADUI);
		Assert.True(Platform.g_bAdIsReady);
		Tap(ToolOp + "back");
		Assert.True(Shown("MainUI"));
		World.NoErrors();
	}

	/// <summary>The coin shop, hidden by its back and shown again, shows the coins spent meanwhile in the tool shop.</summary>
	[Fact]
	public void ReopenedCoinShopShowsCurrentCoins()
	{
		Title();
		Tap("start");
		Tap("store");
		Tap("back");
		Tap("shop");
		Tap("toolAddSpeed");
		Tap("BuyToolConfirmUI/OK");
		Tap("back");
		Tap("store");
		Assert.Equal("1250", Text(CoinShow + "textCoinCount"));
		World.NoErrors();
	}
}
