using System.Linq;
using UnityEngine;
using Xunit;

public class StableTests
{
	const string Op = "UpdateHorseUI/UpdateHorseUiOp/";
	const string Show = "UpdateHorseUI/UpdateHorseUiShow/";
	const string D = "MainUI/ui_display/";
	static readonly string[] Stats = { "Speed", "Power", "Stamina" };

	static GameObject Go(string path) { return GameObject.Find(path); }
	static string Text(string path) { return Go(path).guiText.text; }
	static string Tex(string path) { return Go(path).guiTexture.texture.name; }
	static Transform Door(int i) { return Stable.instance.transBarDoor[i]; }
	static Vector3 Cam { get { return Camera.mainCamera.transform.position; } }

	static void At(float x, float y, float z)
	{
		Assert.Equal(new[] { x, y, z }, new[] { Cam.x, Cam.y, Cam.z }.Select(f => (float)System.Math.Round(f, 3)));
	}

	/// <summary>Presses and releases over a button, running one frame for each.</summary>
	static void Click(string path)
	{
		Rect r = Go(path).GetComponent<BaseButton>().rect;
		foreach (bool down in new[] { true, false })
		{
			Input.SetPointer(r.x + r.width / 2, r.y + r.height / 2, down);
			Program.RunFor(0);
		}
	}

	static void Taps(string name, int times)
	{
		for (int i = 0; i < times; i++) Assert.True(Program.Tap(name), name);
	}


	// The stable shows the first owned horse's name, values, bars and stars, the coins and the stars won.
	[Fact]
	public void StableShowsTheCurrentOwnedHorse()
	{
		World.Empty();
		CFileData.arrLevelStar[0] = 3;
		CFileData.arrLevelStar[1] = 2;
		Program.Start();
		Program.Tap("start");
		Assert.Equal("X  1", Text(D + "textHorseName"));
		Assert.Equal(new[] { "98", "60", "100" }, Stats.Select(s => Text(D + "text" + s + "Value")));
		Assert.Equal(new[] { 66.64f, 40.8f, 68f }, Stats.Select(s => (float)System.Math.Round(Go(D + "bar" + s).guiTexture.pixelInset.width, 2)));
		Assert.Equal("ui_img_xing_xin", Tex(D + "star0"));
		Assert.All(Enumerable.Range(1, 6), i => Assert.Equal("ui_img_xing_xin2", Tex(D + "star" + i)));
		Assert.Equal("2000", Text(D + "textCoin"));
		Assert.Equal("5", Text(D + "textStar"));
		World.NoErrors();
	}

	// Left and right move between owned horses: the camera slides, the old door closes, the new one opens; 15 equipment levels add a star.
	[Fact]
	public void LeftAndRightMoveBetweenOwnedHorsesWithSlideAndDoor()
	{
		World.Empty();
		for (int j = 0; j < 3; j++) CFileData.arrEuipLevelHorse[1, j] = 5;
		Program.Start();
		Program.Tap("start");
		Assert.Null(Go("MainUI/ui_op/left"));
		Assert.Equal(5.8f, Cam.z, 3);
		Assert.Equal(2.27f, Door(0).localPosition.y, 3);
		Click("MainUI/ui_op/right");
		Program.RunFor(0.2f);
		Assert.InRange(Cam.z, 1.2f, 5.7f);
		Program.RunFor(1);
		Assert.Equal(1.1f, Cam.z, 3);
		Assert.Equal(0f, Door(0).localPosition.y, 3);
		Assert.Equal(2.27f, Door(1).localPosition.y, 3);
		Assert.Equal("X  2", Text(D + "textHorseName"));
		Assert.Equal("ui_img_xing_xin", Tex(D + "star2"));
		Assert.Null(Go("MainUI/ui_op/right"));
		Program.Tap("left");
		Assert.Equal("X  1", Text(D + "textHorseName"));
		Assert.Equal(5.8f, Cam.z, 3);
		World.NoErrors();
	}

	// From stall 3 to 4 the camera cuts to the other wall behind the black overlay, which fades and hides.
	[Fact]
	public void CrossingTheWallBetweenStallsThreeAndFourFades()
	{
		World.Empty();
		for (int i = 2; i < 5; i++) CFileData.arrbHorseUnlock[i] = true;
		CFileData.SaveHorseUnlock();
		Program.Start();
		Program.Tap("start");
		Taps("right", 3);
		Assert.Equal("X  4", Text(D + "textHorseName"));
		Click("MainUI/ui_op/right");
		GameObject black = Stable.instance.transBlackUI.gameObject;
		Assert.True(black.active);
		At(6f, 1.15f, -7.6f);
		Assert.Equal(267.5f, Camera.mainCamera.transform.eulerAngles.y, 2);
		Program.RunFor(0.3f);
		Assert.InRange(black.guiTexture.color.a, 0.25f, 0.45f);
		Program.RunFor(0.5f);
		Assert.False(black.active);
		Assert.Equal(0.5f, black.guiTexture.color.a, 3);
		Assert.Equal("X  5", Text(D + "textHorseName"));
		Assert.Null(Go("MainUI/ui_op/right"));
		Program.Tap("left");
		At(-5.8f, 1.15f, -8.3f);
		World.NoErrors();
	}

	// Each stable button leaves the stable for its screen.
	[Theory]
	[InlineData("shop", "ShopWithToolUI")]
	[InlineData("myhorse", "UpdateHorseUI")]
	[InlineData("singleplayer", "LevelUI")]
	[InlineData("store", "ShopWithDollarUI")]
	[InlineData("dailytask", "DailyTaskUI")]
	public void EachStableButtonOpensItsScreen(string button, string screen)
	{
		World.Title();
		Program.Tap("start");
		Program.Tap(button);
		Assert.Null(Go("MainUI"));
		Assert.NotNull(Go(screen));
		World.NoErrors();
	}

	// Back closes the door, restores the title camera and saves the horse, which the next start shows again.
	[Fact]
	public void BackReturnsToTheTitleAndANewStartShowsTheLastHorse()
	{
		World.Title();
		Program.Tap("start");
		Program.Tap("right");
		Program.Tap("back");
		Assert.Null(Go("MainUI"));
		Assert.NotNull(Go("TitleUI/titleOp/start"));
		At(0, 3, -20);
		Assert.Equal(35f, Camera.mainCamera.fieldOfView);
		Assert.Equal(0f, Door(1).localPosition.y, 3);
		Assert.Equal(1, CFileData.iLastSelectHorseIndex);
		World.Restart();
		Program.Tap("start");
		Assert.Equal("X  2", Text(D + "textHorseName"));
		Assert.Equal(1.1f, Cam.z, 3);
		World.NoErrors();
	}

	// The badge shows while a task is finished and unclaimed, not before it is finished nor once claimed.
	[Fact]
	public void DailyTaskBadgeShowsWhileATaskIsClaimable()
	{
		World.Title();
		Program.Tap("start");
		Assert.Null(Go("DailyTaskWakeUI"));
		for (int claim = 0; claim < 2; claim++)
		{
			World.Empty();
			CFileData.nTodayUpdateEquipTimes = 1;
			if (claim == 1) CFileData.SaveResultFinishClaimOfTask(1);
			else CFileData.SaveTodayUpdateEquipTimes();
			Program.Start();
			Program.Tap("start");
			Assert.Equal(claim == 0, Go("DailyTaskWakeUI") != null);
		}
		World.NoErrors();
	}

	// The first equipment below level 5 is selected on opening; a tap selects another and shows its gains and price.
	[Fact]
	public void EquipmentSelectionMovesTheHighlight()
	{
		World.Empty();
		CFileData.arrEuipLevelHorse[0, 0] = 5;
		Program.Start();
		Program.Tap("start");
		Program.Tap("myhorse");
		Assert.Equal(new[] { "EquipNoSelect", "EquipSelect" }, new[] { Tex(Op + "rein"), Tex(Op + "saddle") });
		Program.Tap("shoe");
		Assert.Equal(new[] { "EquipNoSelect", "EquipSelect" }, new[] { Tex(Op + "saddle"), Tex(Op + "shoe") });
		Assert.StartsWith("g  e  + 4\nc  d   + 2.1", Text(Show + "equipUpIcon/textLevelValue"));
		Assert.Equal("300", Text(Show + "equipUpIcon/textPay"));
		World.NoErrors();
	}

	// Pay spends the price, raises the level and rounded stats, counts the day's upgrade, flashes the gains; level 5 is the cap.
	[Fact]
	public void PayUpgradesTheSelectedEquipmentUpToLevelFive()
	{
		World.Empty();
		CFileData.SetCoinCount(10000);
		Program.Start();
		Program.Tap("start");
		Program.Tap("myhorse");
		Program.Tap("saddle");
		Click(Op + "pay");
		Assert.Equal(new[] { "+2", "+8" }, new[] { Text(Show + "PowerOFF"), Text(Show + "StaminaOFF") });
		Assert.StartsWith("+0.7", Text(Show + "SpeedOFF"));
		Program.RunFor(0.4f);
		Assert.Null(Go(Show + "SpeedOFF"));
		Assert.Equal(11700, CFileData.coinCount);
		Assert.Equal(1, CFileData.arrEuipLevelHorse[0, 1]);
		Assert.Equal(1, CFileData.nTodayUpdateEquipTimes);
		Assert.Equal(new[] { "98", "62", "108", "600", "11700" }, new[] { "textSpeedValue", "textPowerValue", "textStaminaValue", "equipUpIcon/textPay", "textCoin" }.Select(p => Text(Show + p)));
		Assert.Equal(10.2f, Go(Show + "saddleBar").guiTexture.pixelInset.height, 3);
		Program.Tap("rein");
		Taps("pay", 5);
		Assert.Equal(5, CFileData.arrEuipLevelHorse[0, 0]);
		Assert.Equal("已达到最高等级，无法再升级", Text(Show + "equipUpIcon/textPay"));
		Assert.Null(Go(Show + "equipUpIcon/smallCoin"));
		Program.Tap("pay");
		Assert.Equal(5, CFileData.arrEuipLevelHorse[0, 0]);
		Assert.Equal(2400, CFileData.coinCount);
		World.NoErrors();
	}

	// For each equipment, the gains that the screen shows (power x 20, speed x 7, stamina) are what pay adds.
	[Fact]
	public void PayAddsTheGainsThatTheScreenShows()
	{
		World.Title();
		Program.Tap("start");
		Program.Tap("myhorse");
		CHorseInformation horse = PlayerHorseData.arrHorseInformation[ShiftHorseOp.GetInstance().GetRealityHorseID()];
		string[] arrLine = { "g  e", "c  d", "f  g" };
		foreach (string equip in new[] { "rein", "saddle", "shoe", "whip" })
		{
			Program.Tap(equip);
			string[] shown = Text(Show + "equipUpIcon/textLevelValue").Split('\n');
			float[] before = { horse.fInitPower * 20, horse.fInitSpeed * 7, horse.fMaxStamina };
			Program.Tap("pay");
			float[] gain = { horse.fInitPower * 20 - before[0], horse.fInitSpeed * 7 - before[1], horse.fMaxStamina - before[2] };
			for (int i = 0; i < 3; i++)
			{
				string line = shown.FirstOrDefault(l => l.StartsWith(arrLine[i]));
				Assert.Equal(line == null ? 0 : float.Parse(line.Substring(line.LastIndexOf(' ') + 1)), gain[i], 3);
			}
		}
		World.NoErrors();
	}

	// Short of coins, pay opens the coin shop, whose back returns to the horse screen.
	[Fact]
	public void CoinsShortOpensTheCoinShopAndItsBackReturns()
	{
		World.Empty();
		CFileData.SetCoinCount(-1900);
		Program.Start();
		Program.Tap("start");
		Program.Tap("myhorse");
		Program.Tap("pay");
		Assert.Equal(0, CFileData.arrEuipLevelHorse[0, 0]);
		Assert.Equal(EuEnableUI.enum_ui_update_horse, DynamicLoadUI.euShopPriviourUI);
		Assert.Null(Go("UpdateHorseUI"));
		Program.Tap("back");
		Assert.Equal("100", Text(Show + "textCoin"));
		World.NoErrors();
	}

	// A locked horse shows its unlock level and price; during the offer the third horse shows the time, costs half and needs no level.
	[Fact]
	public void LockedHorseShowsItsUnlockTextAndPrice()
	{
		World.Title();
		Program.Tap("start");
		Program.Tap("myhorse");
		Taps("right", 3);
		Assert.EndsWith("15", Text("payHorseUI/textUnlockInfo"));
		Assert.Equal("40000", Text("payHorseUI/textHorsePrice"));
		Assert.NotNull(Go(Op + "payHorse"));
		Assert.Null(Go(Op + "pay"));
		Assert.Null(Go(Show + "equipUpIcon"));
		Program.Tap("left");
		Assert.Matches(@"^\d\d:\d\d:\d\d$", Text("payHorseUI/textUnlockInfo"));
		Assert.Equal("10000", Text("payHorseUI/textHorsePrice"));
		CFileData.SetCoinCount(8000);
		Program.Tap("payHorse");
		Assert.True(CFileData.arrbHorseUnlock[2]);
		Assert.Equal(0, CFileData.coinCount);
		Assert.Null(Go(Op + "payHorse"));
		Assert.NotNull(Go(Op + "pay"));
		World.NoErrors();
	}

	// Buying is refused below the unlock level and for an owned horse; with the level but not the coins the coin shop opens.
	[Fact]
	public void PayHorseRefusesLevelCoinsAndAnOwnedHorse()
	{
		World.Title();
		Program.Tap("start");
		Program.Tap("myhorse");
		Taps("right", 3);
		Program.Tap("payHorse");
		Assert.False(CFileData.arrbHorseUnlock[3]);
		Assert.Equal(2000, CFileData.coinCount);
		Assert.NotNull(Go(Op + "payHorse"));
		Taps("left", 3);
		Assert.Equal(RES_MSG.enum_have_deal, ShiftHorseOp.GetInstance().UnlockHorse());
		World.Empty();
		for (int i = 0; i < 14; i++) CFileData.arrLevelStar[i] = 1;
		Program.Start();
		Program.Tap("start");
		Program.Tap("myhorse");
		Taps("right", 3);
		Assert.Null(Go("payHorseUI/textUnlockInfo"));
		Program.Tap("payHorse");
		Assert.False(CFileData.arrbHorseUnlock[3]);
		Assert.Equal(EuEnableUI.enum_ui_update_horse, DynamicLoadUI.euShopPriviourUI);
		Assert.NotNull(Go("ShopWithDollarUI"));
		World.NoErrors();
	}

	// The horse screen pages over all six stalls, owned or not.
	[Fact]
	public void HorseScreenPagesOverAllSixStalls()
	{
		World.Title();
		Program.Tap("start");
		Program.Tap("myhorse");
		Assert.Null(Go(Op + "left"));
		for (int i = 2; i <= 6; i++)
		{
			Program.Tap("right");
			Assert.Equal("X  " + i, Text(Show + "textHorseName"));
		}
		Assert.Null(Go(Op + "right"));
		Taps("left", 5);
		Assert.Equal("X  1", Text(Show + "textHorseName"));
		World.NoErrors();
	}

	// Back returns to the stall the stable showed; store opens the coin shop.
	[Fact]
	public void HorseScreenBackReturnsToTheStableAndStoreOpensTheCoinShop()
	{
		World.Title();
		Program.Tap("start");
		Program.Tap("right");
		Program.Tap("myhorse");
		Program.Tap("right");
		Program.Tap("back");
		Assert.Null(Go("UpdateHorseUI"));
		Assert.Equal("X  2", Text(D + "textHorseName"));
		Assert.Equal(1.1f, Cam.z, 3);
		Program.Tap("myhorse");
		Program.Tap("store");
		Assert.Equal(EuEnableUI.enum_ui_update_horse, DynamicLoadUI.euShopPriviourUI);
		Assert.NotNull(Go("ShopWithDollarUI"));
		World.NoErrors();
	}

	// An upgrade is saved: after a new start the stable and the horse screen show it.
	[Fact]
	public void UpgradeIsKeptAfterANewStart()
	{
		World.Title();
		Program.Tap("start");
		Program.Tap("myhorse");
		Program.Tap("saddle");
		Program.Tap("pay");
		Program.Tap("back");
		World.Restart();
		Program.Tap("start");
		Assert.Equal("108", Text(D + "textStaminaValue"));
		Program.Tap("myhorse");
		Program.Tap("saddle");
		Assert.Equal("600", Text(Show + "equipUpIcon/textPay"));
		Assert.Equal(10.2f, Go(Show + "saddleBar").guiTexture.pixelInset.height, 3);
		World.NoErrors();
	}

	// A bought horse joins the owned ones: back from the horse screen ranks the stalls again.
	[Fact]
	public void BoughtHorseMovesUpTheStallOrder()
	{
		World.Empty();
		for (int i = 0; i < 29; i++) CFileData.arrLevelStar[i] = 1;
		CFileData.SetCoinCount(58000);
		Program.Start();
		Program.Tap("start");
		Program.Tap("myhorse");
		Taps("right", 4);
		Program.Tap("payHorse");
		Assert.True(CFileData.arrbHorseUnlock[4]);
		Assert.Equal(0, CFileData.coinCount);
		Program.Tap("back");
		Assert.Equal(new[] { 0, 1, 4, 2, 3, 5 }, ShiftHorseOp.g_arrHorseRealityID);
		Assert.Equal(new[] { "Barb", "Thoroughbreds", "Trakehner", "Arab", "Hanoverian", "APAH" }, CloneHorseInStable.instance.GetComponentsInChildren<horseAnimationInStable>().OrderBy(h => h.iStall).Select(h => h.name));
		Taps("right", 2);
		Assert.Equal("X  5", Text(D + "textHorseName"));
		Assert.Null(Go("MainUI/ui_op/right"));
		World.NoErrors();
	}
}
