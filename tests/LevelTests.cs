/*
 * Walks the level select, level info, horse select and coin shop by tapping named buttons, and
 * checks what each screen shows and where each back leads. Each test starts from World.Title and
 * seeds stars with Stars, and Go fails on the first button that Program.Tap did not reach. The
 * coin figures assume the 2000 coins that the first test and the pay test imply.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	const string INFO = "LevelInfomationUI/LevelInfoUiDisplay/";
	const string SHOW = "HorseSelectUI/UpdateHorseUiShow/";

	/// <summary>
	/// Copies the counts into arrLevelStar from index 0, one per level starting with level 1; later
	/// entries keep their values.
	/// </summary>
	static void Stars(params int[] stars)
	{
		stars.CopyTo(CFileData.arrLevelStar, 0);
	}

	static void Go(params string[] buttons)
	{
		foreach (string name in buttons) Assert.True(Program.Tap(name), name);
	}

	static GameObject Obj(string path)
	{
		return GameObject.Find(path);
	}

	static string Text(string path)
	{
		return Obj(path).guiText.text;
	}

	/// <summary>
	/// Checks one entry of the shown page: its number, that only one of level_lock and level_unlock
	/// is active, and which of its stars are lit and which are gray.
	/// </summary>
	static void Slot(string item, string num, bool locked, int stars)
	{
		Transform t = Obj("LevelUI/levelParent/" + item).transform;
		Assert.Equal(num, t.Find("textNum").guiText.text);
		Assert.Equal(locked, t.Find("level_lock").gameObject.active);
		Assert.Equal(!locked, t.Find("level_unlock").gameObject.active);
		for (int j = 0; j < 3; j++)
		{
			DynamicLoadUI ui = DynamicLoadUI.instance;
			Assert.Same(j < stars ? ui.textureLightStar : ui.textureGrayStar, t.Find("star" + j).guiTexture.texture);
		}
	}

	/// <summary>Pages of six open by progress, with their stars; previous and next stop at the first and last page; the coins refresh on request.</summary>
	[Fact]
	public void LevelSelectPagesShowLocksAndStarsByProgress()
	{
		World.Title();
		// 3 + 1 + 1 + 1 + 1 + 1 + 2 = 10 stars over seven levels, which leaves level 8 open with
		// none and level 9 locked.
		Stars(3, 1, 1, 1, 1, 1, 2);
		Go("start", "singleplayer", "prepage");
		Assert.Equal("10", Text("LevelUI/levelDisplay/textStar"));
		// SetCoinCount adds to the count, as 1700 - 1500 = 200 shows later, so 2500 here means
		// 2000 before the call.
		CFileData.SetCoinCount(500);
		ChooseLevel.Instance.RefreshCoinCount();
		Assert.Equal("2500", Text("LevelUI/levelDisplay/textCoin"));
		Slot("level1", "1", false, 3);
		Slot("level6", "6", false, 1);
		Go("nextpage");
		Slot("level1", "7", false, 2);
		Slot("level2", "8", false, 0);
		Slot("level3", "9", true, 0);
		Go("prepage");
		Slot("level1", "1", false, 3);
		// Level 60 ends page 10 of six-level pages; nine taps reach it and the tenth checks that
		// next stops there.
		for (int i = 0; i < 10; i++) Go("nextpage");
		Slot("level6", "60", true, 0);
		World.NoErrors();
	}

	/// <summary>A locked level refuses the tap; an open one shows its race, stars and picture, and back returns to the list.</summary>
	[Fact]
	public void LockedLevelIsRefusedAndOpenLevelShowsItsInfo()
	{
		World.Title();
		// With levels 1 and 2 starred, level 3 is open and level 4 is locked.
		Stars(1, 2);
		Go("start", "singleplayer", "level4");
		Assert.NotNull(ChooseLevel.Instance);
		Assert.Null(CurLevelInfo.instance);
		Go("level2");
		// m_iLevelNum counts from 0, so level2 gives 1.
		Assert.Equal(1, ChooseLevel.m_iLevelNum);
		Assert.Null(ChooseLevel.Instance);
		Assert.Equal("R  S 2", Text(INFO + "textRaceName"));
		Assert.Equal("800 m", Text(INFO + "textRound"));
		Assert.Equal("3 W", Text(INFO + "textCompetitors"));
		Assert.Equal("Finish the race", Text(INFO + "textTask1"));
		Assert.Equal("Clear every jump", Text(INFO + "textTask2"));
		Assert.Equal("Win the race", Text(INFO + "textTask3"));
		Assert.Equal("3", Text(INFO + "textStar"));
		Assert.NotNull(Obj(INFO + "star1"));
		Assert.Null(Obj(INFO + "star2"));
		Assert.Equal("2_4_22", Obj(INFO + "picture").guiTexture.texture.name);
		Go("back");
		Assert.Null(CurLevelInfo.instance);
		Assert.NotNull(ChooseLevel.Instance);
		World.NoErrors();
	}

	/// <summary>Back leaves the level select for the stable that opened it.</summary>
	[Fact]
	public void BackReturnsToTheStable()
	{
		World.Title();
		Go("start", "singleplayer", "back");
		Assert.Null(ChooseLevel.Instance);
		Assert.NotNull(Obj("MainUI"));
		World.NoErrors();
	}

	/// <summary>The store of the level select, level info and horse select opens the coin shop, whose back returns there.</summary>
	[Fact]
	public void StoreOpensCoinShopAndItsBackReturns()
	{
		World.Title();
		Go("start", "singleplayer", "store");
		Assert.Equal(EuEnableUI.enum_ui_level, DynamicLoadUI.euShopPriviourUI);
		Assert.True(ShopWithDollarUi.instance.gameObject.active);
		Assert.Null(ChooseLevel.Instance);
		// back returns to the level select, level1 opens the info screen, and store opens the shop
		// from there.
		Go("back", "level1", "store");
		Assert.Equal(EuEnableUI.enum_ui_level_info, DynamicLoadUI.euShopPriviourUI);
		Assert.Null(CurLevelInfo.instance);
		Go("back", "next", "store");
		Assert.Equal(EuEnableUI.enum_ui_horse_select, DynamicLoadUI.euShopPriviourUI);
		Assert.Null(Obj("HorseSelectUI"));
		Go("back");
		Assert.False(ShopWithDollarUi.instance.gameObject.active);
		Assert.Equal("X  1", Text(SHOW + "textHorseName"));
		World.NoErrors();
	}

	/// <summary>Next opens the horse select, whose back returns; start on the second horse asks for the race scene by the level's site.</summary>
	[Fact]
	public void HorseSelectStartAsksForTheRaceBySite()
	{
		// Pass 0 starts from linear and must end at ring, and passes 1 and 2 do the reverse, so
		// the site comes from the level and not from the old value.
		EuShiftNextScence ring = EuShiftNextScence.enum_next_scence_game_ring, linear = EuShiftNextScence.enum_next_scence_game_linear;
		EuShiftNextScence[] want = { ring, linear, linear };
		for (int i = 0; i < 3; i++)
		{
			World.Title();
			Stars(1, 1);
			ShiftToNextScence.g_euShiftNextScence = i == 0 ? linear : ring;
			CommonData.euCurScence = EuScence.enum_scence_ui;
			Go("start", "singleplayer", "level" + (i + 1), "next", "back");
			Assert.Null(Obj("HorseSelectUI"));
			Assert.Equal("R  S " + (i + 1), Text(INFO + "textRaceName"));
			Go("next", "right");
			Assert.Equal(2, ShiftHorseOp.GetInstance().GetCurNumOfHorse());
			string asked = null;
			// Records the scene name instead of building the race; the builder is put back right
			// after so later loads build scenes again.
			PlayerLoop.sceneBuilder = s => asked = s;
			Go("start");
			PlayerLoop.sceneBuilder = Program.BuildScene;
			Assert.Equal("ShiftScence", asked);
			Assert.Equal(want[i], ShiftToNextScence.g_euShiftNextScence);
			Assert.Equal(EuScence.enum_scence_game, CommonData.euCurScence);
			// right chose the second horse: GetCurNumOfHorse counts from 1 and the saved index
			// from 0.
			Assert.Equal(1, CFileData.iLastSelectHorseIndex);
			Assert.Null(DynamicLoadUI.instance);
			World.NoErrors();
		}
	}

	/// <summary>Pay upgrades the selected equipment for its price and shows the next; without the coins it opens the shop.</summary>
	[Fact]
	public void HorseSelectPayUpgradesEquipment()
	{
		World.Title();
		Go("start", "singleplayer", "level1", "next");
		Assert.Equal("300", Text(SHOW + "textPay"));
		Go("pay");
		// From 2000 coins the rein costs 300, and the next level's price is 600.
		Assert.Equal(1700, CFileData.coinCount);
		Assert.Equal(1, CFileData.arrEuipLevelHorse[0, (int)EQUIP_NAME.enum_equip_rein]);
		Assert.Equal(1, CFileData.nTodayUpdateEquipTimes);
		Assert.Equal("600", Text(SHOW + "textPay"));
		Assert.Equal("1700", Text(SHOW + "textCoin"));
		Assert.Equal(8.5f, Obj(SHOW + "reinLevel").guiTexture.pixelInset.height, 3);
		// The 200 left is below the 600 price, so pay spends nothing and opens the shop, set to
		// return to the horse select.
		CFileData.SetCoinCount(-1500);
		Go("pay");
		Assert.Equal(200, CFileData.coinCount);
		Assert.Equal(EuEnableUI.enum_ui_horse_select, DynamicLoadUI.euShopPriviourUI);
		Assert.True(ShopWithDollarUi.instance.gameObject.active);
		World.NoErrors();
	}

	/// <summary>
	/// Turns a button's viewport position into pixels on the 800 by 480 screen, then into a world
	/// point through the tutorial camera, at z 3.
	/// </summary>
	static Vector3 Aim(CTutorialEquipUp tutorial, string button)
	{
		Vector3 p = Obj("HorseSelectUI/HorseSelectOp/" + button).transform.position;
		Vector3 w = tutorial.oTutorialCamera.camera.ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z));
		return new Vector3(w.x, w.y, 3);
	}

	/// <summary>On level 5 the equipment tutorial points at the saddle, then at pay, and ends with the first upgrade.</summary>
	[Fact]
	public void EquipmentTutorialOnLevelFive()
	{
		World.Title();
		// Four levels starred open level 5.
		Stars(1, 1, 1, 1);
		Go("start", "singleplayer", "level5", "next");
		GameObject obj = DynamicLoadUI.instance.objTutorialEquipUpUI;
		CTutorialEquipUp tutorial = obj.GetComponent<CTutorialEquipUp>();
		Assert.True(obj.active);
		Assert.Equal(Aim(tutorial, "saddle"), tutorial.oParticle.transform.position);
		Go("saddle");
		Assert.Equal(Aim(tutorial, "pay"), tutorial.oParticle.transform.position);
		Go("pay");
		Assert.Equal(1, CFileData.arrEuipLevelHorse[0, (int)EQUIP_NAME.enum_equip_saddle]);
		Assert.True(CFileData.bCompleteEquipUpTutorial);
		Assert.False(obj.active);
		Go("back", "next");
		Assert.False(obj.active);
		World.NoErrors();
	}
}
