using System.Linq;
using UnityEngine;
using Xunit;

public class DailyTaskTests
{
	static GameObject Go(string path) { return GameObject.Find(path); }
	static Transform Row(int i) { return Go("DailyTaskUI/taskItemParent").transform.GetChild(i); }
	static string RowText(int i, string child) { return Row(i).Find(child).guiText.text; }

	/// <summary>Taps row i's claim button with the list scrolled up by scroll: the list camera spans 17.5 % to 77.5 % of the screen height.</summary>
	static void TapRow(int i, float scroll = 0)
	{
		Program.Press(600, (0.88f - 0.29f * i + scroll) * 288 + 84);
	}

	static void OpenTasks()
	{
		Program.Start();
		Program.Tap("start");
		Program.Tap("dailytask");
	}

	static void EquipTaskDone()
	{
		World.Empty();
		CFileData.nTodayUpdateEquipTimes = 1;
		CFileData.SaveTodayUpdateEquipTimes();
	}

	// Five rows with description, reward and progress capped at the goal; a finished task is claimable.
	[Fact]
	public void ListShowsFiveTasksWithProgressCappedAtTheGoal()
	{
		World.Empty();
		CFileData.nTodayUpdateEquipTimes = 3;
		CFileData.SaveTodayUpdateEquipTimes();
		OpenTasks();
		Assert.Equal(5, Go("DailyTaskUI/taskItemParent").transform.childCount);
		Assert.Equal(CDailyTask.arrTaskDesc, Enumerable.Range(0, 5).Select(i => RowText(i, "textTaskDes")));
		Assert.All(Enumerable.Range(0, 5), i => Assert.Equal("x 200", RowText(i, "textCoinValue")));
		Assert.Equal(new[] { "0 / 5", "1 / 1", "0 / 1", "0 / 100", "0 / 50" }, Enumerable.Range(0, 5).Select(i => RowText(i, "textTaskProgress")));
		Assert.Equal("TaskClaimEnable", Row(1).Find("claim").guiTexture.texture.name);
		Assert.Equal("TaskClaimDisable", Row(0).Find("claim").guiTexture.texture.name);
		Assert.False(Row(1).Find("complete").gameObject.active);
		World.NoErrors();
	}

	// The unfinished equipment task opens the horse screen; an upgrade there makes it claimable, and cancel shows the stable's badge.
	[Fact]
	public void EquipTaskOpensTheHorseScreenWhereAnUpgradeMakesItClaimable()
	{
		World.Empty();
		OpenTasks();
		TapRow(1);
		Assert.Null(Go("DailyTaskUI"));
		Assert.NotNull(Go("UpdateHorseUI"));
		Program.Tap("pay");
		Program.Tap("back");
		Assert.Equal("1 / 1", RowText(1, "textTaskProgress"));
		Assert.Equal("TaskClaimEnable", Row(1).Find("claim").guiTexture.texture.name);
		Program.Tap("cancel");
		Assert.Null(Go("DailyTaskUI"));
		Assert.NotNull(Go("MainUI"));
		Assert.NotNull(Go("DailyTaskWakeUI"));
		World.NoErrors();
	}

	// OK in the reward popup pays once and marks the task claimed, which a new start keeps; a claimed task does nothing.
	[Fact]
	public void ClaimPaysOnceAndStaysClaimedAfterANewStart()
	{
		EquipTaskDone();
		OpenTasks();
		TapRow(1);
		Assert.True(RewardConfirmUI.bWaitClaimReward);
		Assert.Equal("200", Go("RewardConfirmUI/textReward").guiText.text);
		Program.Tap("OK");
		Assert.Null(Go("RewardConfirmUI"));
		Assert.Equal(2200, CFileData.coinCount);
		Assert.Equal(2, CFileData.arrResultClaimTask[1]);
		Assert.False(Row(1).Find("claim").gameObject.active);
		Assert.True(Row(1).Find("complete").gameObject.active);
		TapRow(1);
		Assert.Null(Go("RewardConfirmUI"));
		Assert.Equal(2200, CFileData.coinCount);
		World.Restart();
		Program.Tap("start");
		Program.Tap("dailytask");
		Assert.False(Row(1).Find("claim").gameObject.active);
		Assert.True(Row(1).Find("complete").gameObject.active);
		Assert.Equal(2200, CFileData.coinCount);
		World.NoErrors();
	}

	// Any other unfinished task opens the level select, whose back returns to the tasks.
	[Fact]
	public void OtherUnfinishedTaskOpensTheLevelSelect()
	{
		World.Empty();
		ChooseLevel.emBackUI = EuEnableUI.enum_ui_main;
		OpenTasks();
		TapRow(0);
		Assert.Null(Go("DailyTaskUI"));
		Assert.Equal(EuEnableUI.enum_ui_dailytask, ChooseLevel.emBackUI);
		Assert.NotNull(Go("LevelUI"));
		Program.Escape();
		Assert.NotNull(Go("DailyTaskUI"));
		World.NoErrors();
	}

	// A drag up scrolls the list to its end and the thumb down its track; taps follow the rows; the bar hides a second later.
	[Fact]
	public void DragScrollsTheList()
	{
		World.Empty();
		OpenTasks();
		for (int y = 120; y <= 300; y += 30)
		{
			Input.SetPointer(300, y, true);
			Program.RunFor(0);
		}
		Input.SetPointer(300, 300, false);
		Program.RunFor(0);
		Assert.Equal(0.4f, Go("DailyTaskUI/taskItemParent").transform.localPosition.y, 4);
		Assert.Equal(0.28f, Go("DailyTaskUI/slideLine").transform.localPosition.y, 4);
		Program.RunFor(1.1f);
		Assert.Null(Go("DailyTaskUI/slideTop"));
		TapRow(1, 0.4f);
		Assert.NotNull(Go("UpdateHorseUI"));
		World.NoErrors();
	}

	// On a new day, loading clears today's counters and claims, which the same day keeps.
	[Fact]
	public void NewDayClearsCountersAndClaimsOnLoad()
	{
		EquipTaskDone();
		CFileData.SaveResultFinishClaimOfTask(1);
		CFileData.Load();
		Assert.Equal(1, CFileData.GetValueOfTaskType(EmTaskType.em_type_update_equip_times));
		Assert.Equal(2, CFileData.arrResultClaimTask[1]);
		PlayerPrefs.SetString("strTaskDate", CFileData.Today(-1));
		CFileData.Load();
		Assert.Equal(0, CFileData.nTodayUpdateEquipTimes);
		Assert.All(CFileData.arrResultClaimTask, s => Assert.Equal(0, s));
		Assert.Equal(CFileData.Today(), PlayerPrefs.GetString("strTaskDate", ""));
		World.NoErrors();
	}
}
