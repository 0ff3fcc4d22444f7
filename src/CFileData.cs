using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// The player's saved data. Load reads every member from PlayerPrefs (it runs on first use); each
/// Set or Save method changes its members and writes them back. Today's task counters and task
/// claim states belong to one day and start again from zero on a new day.
/// </summary>
public static class CFileData
{
	public const int HORSE_COUNT = 6;
	public const int LEVEL_COUNT = 60;
	public const int TASK_COUNT = 5;
	/// <summary>
	/// The limited-time offer on the third horse lasts this long from the first start.
	/// </summary>
	public const int OFFER_TIME_SECONDS = 48 * 3600;
	const string DATE_FORMAT = "yyyy-MM-dd";

	public static int coinCount;
	public static int[] arrLevelStar = new int[LEVEL_COUNT];
	public static bool[] arrbHorseUnlock = new bool[HORSE_COUNT];
	/// <summary>
	/// Number of unlocked horses.
	/// </summary>
	public static int horseCount;
	public static int[,] arrEuipLevelHorse = new int[HORSE_COUNT, 4];
	public static int iLastSelectHorseIndex;

	public static int iToolAddSpeedCount;
	public static int iToolShieldCount;
	public static int iToolAutoJumpCount;

	/// <summary>
	/// Claim state per daily task: 0 in progress, 1 claimable, 2 claimed.
	/// </summary>
	public static int[] arrResultClaimTask = new int[TASK_COUNT];
	/// <summary>
	/// Today's progress per task type; slot i holds type i + 1.
	/// </summary>
	static int[] arrTodayTaskValue = new int[TASK_COUNT];
	static string strTaskDate;

	public static bool bGravity;
	public static bool bSound;
	public static bool bMusic;
	public static bool bNotify;
	public static float sens_width;
	public static bool bFlurryCloseNotify;
	public static string strUsername;

	public static bool bCompleteEquipUpTutorial;
	public static bool bCompleteBaseOperationOfTutorial;

	public static bool bShowOfferTime;
	static DateTime dtOfferStart;

	/// <summary>
	/// Day of the last daily-login claim and the consecutive day it was.
	/// </summary>
	public static string strLastSignDate;
	public static int iLastSignTimes;

	//运行时状态, 不存档
	public static bool bShowDailyBonus = true;
	public static EuPlaySoundInStable g_euHorseSound = EuPlaySoundInStable.enum_horse_play_sound_yes;
	public static EuPhoneConfiguration euPhoneConfiguration = EuPhoneConfiguration.enum_config_normal;

	static CFileData()
	{
		Load();
	}

	/// <summary>
	/// Today's date, or the day iDayOffset days away, as saved.
	/// </summary>
	public static string Today(int iDayOffset = 0)
	{
		return DateTime.Today.AddDays(iDayOffset).ToString(DATE_FORMAT, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Reads every member. A new player starts with 2000 coins and the first two horses.
	/// </summary>
	public static void Load()
	{
		coinCount = PlayerPrefs.GetInt("coinCount", 2000);
		arrLevelStar = LoadInts("arrLevelStar", LEVEL_COUNT, string.Empty);
		int[] arrUnlock = LoadInts("arrbHorseUnlock", HORSE_COUNT, "1,1");
		horseCount = 0;
		for (int i = 0; i < HORSE_COUNT; i++)
		{
			arrbHorseUnlock[i] = arrUnlock[i] == 1;
			horseCount += arrUnlock[i];
		}
		int[] arrEquip = LoadInts("arrEuipLevelHorse", HORSE_COUNT * 4, string.Empty);
		for (int i = 0; i < HORSE_COUNT * 4; i++)
		{
			arrEuipLevelHorse[i / 4, i % 4] = arrEquip[i];
		}
		iLastSelectHorseIndex = PlayerPrefs.GetInt("iLastSelectHorseIndex", 0);

		iToolAddSpeedCount = PlayerPrefs.GetInt("iToolAddSpeedCount", 0);
		iToolShieldCount = PlayerPrefs.GetInt("iToolShieldCount", 0);
		iToolAutoJumpCount = PlayerPrefs.GetInt("iToolAutoJumpCount", 0);

		strTaskDate = PlayerPrefs.GetString("strTaskDate", string.Empty);
		arrTodayTaskValue = LoadInts("arrTodayTaskValue", TASK_COUNT, string.Empty);
		arrResultClaimTask = LoadInts("arrResultClaimTask", TASK_COUNT, string.Empty);
		// 新的一天, 每日任务重新开始
		if (strTaskDate != Today())
		{
			strTaskDate = Today();
			arrTodayTaskValue = new int[TASK_COUNT];
			arrResultClaimTask = new int[TASK_COUNT];
			SaveTask();
		}

		bGravity = PlayerPrefs.GetInt("bGravity", 0) == 1;
		bSound = PlayerPrefs.GetInt("bSound", 1) == 1;
		bMusic = PlayerPrefs.GetInt("bMusic", 1) == 1;
		bNotify = PlayerPrefs.GetInt("bNotify", 1) == 1;
		sens_width = PlayerPrefs.GetFloat("sens_width", 0.5f);
		bFlurryCloseNotify = PlayerPrefs.GetInt("bFlurryCloseNotify", 1) == 1;
		strUsername = PlayerPrefs.GetString("strUsername", "Player");

		bCompleteEquipUpTutorial = PlayerPrefs.GetInt("bCompleteEquipUpTutorial", 0) == 1;
		bCompleteBaseOperationOfTutorial = PlayerPrefs.GetInt("bCompleteBaseOperationOfTutorial", 0) == 1;

		// The offer clock starts at the first start.
		if (!PlayerPrefs.HasKey("dtOfferStart"))
		{
			PlayerPrefs.SetString("dtOfferStart", DateTime.Now.ToString("o", CultureInfo.InvariantCulture));
		}
		dtOfferStart = DateTime.Parse(PlayerPrefs.GetString("dtOfferStart", string.Empty), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
		bShowOfferTime = true;
		CheckOfferTime();

		strLastSignDate = PlayerPrefs.GetString("strLastSignDate", string.Empty);
		iLastSignTimes = PlayerPrefs.GetInt("iLastSignTimes", 0);
	}

	/// <summary>
	/// A comma-separated list; missing values are 0.
	/// </summary>
	static int[] LoadInts(string key, int count, string strDefault)
	{
		int[] arr = new int[count];
		string[] arrStr = PlayerPrefs.GetString(key, strDefault).Split(',');
		for (int i = 0; i < count && i < arrStr.Length && arrStr[i].Length > 0; i++)
		{
			arr[i] = int.Parse(arrStr[i]);
		}
		return arr;
	}

	static void SaveInts(string key, int[] arr)
	{
		PlayerPrefs.SetString(key, string.Join(",", arr));
	}

	public static void SetCoinCount(int iAddCount)
	{
		coinCount += iAddCount;
		PlayerPrefs.SetInt("coinCount", coinCount);
	}

	public static void SetAddSpeedCount(int iAddCount)
	{
		iToolAddSpeedCount += iAddCount;
		PlayerPrefs.SetInt("iToolAddSpeedCount", iToolAddSpeedCount);
	}

	public static void SetShieldCount(int iAddCount)
	{
		iToolShieldCount += iAddCount;
		PlayerPrefs.SetInt("iToolShieldCount", iToolShieldCount);
	}

	public static void SetAutoJumpCount(int iAddCount)
	{
		iToolAutoJumpCount += iAddCount;
		PlayerPrefs.SetInt("iToolAutoJumpCount", iToolAutoJumpCount);
	}

	/// <summary>
	/// Saves the unlocked horses and recounts them.
	/// </summary>
	public static void SaveHorseUnlock()
	{
		int[] arrUnlock = new int[HORSE_COUNT];
		horseCount = 0;
		for (int i = 0; i < HORSE_COUNT; i++)
		{
			arrUnlock[i] = arrbHorseUnlock[i] ? 1 : 0;
			horseCount += arrUnlock[i];
		}
		SaveInts("arrbHorseUnlock", arrUnlock);
	}

	public static void SaveEquipLevel()
	{
		int[] arrEquip = new int[HORSE_COUNT * 4];
		for (int i = 0; i < HORSE_COUNT * 4; i++)
		{
			arrEquip[i] = arrEuipLevelHorse[i / 4, i % 4];
		}
		SaveInts("arrEuipLevelHorse", arrEquip);
	}

	public static void SaveLastSelectHorseIndex(int index)
	{
		iLastSelectHorseIndex = index;
		PlayerPrefs.SetInt("iLastSelectHorseIndex", iLastSelectHorseIndex);
	}

	public static int nTodayUpdateEquipTimes
	{
		get { return arrTodayTaskValue[(int)EmTaskType.em_type_update_equip_times - 1]; }
		set { arrTodayTaskValue[(int)EmTaskType.em_type_update_equip_times - 1] = value; }
	}

	public static int GetValueOfTaskType(EmTaskType emType)
	{
		return arrTodayTaskValue[(int)emType - 1];
	}

	public static void SaveTodayUpdateEquipTimes()
	{
		SaveTask();
	}

	public static void SaveResultFinishClaimOfTask(int index)
	{
		arrResultClaimTask[index] = 2;
		SaveTask();
	}

	static void SaveTask()
	{
		PlayerPrefs.SetString("strTaskDate", strTaskDate);
		SaveInts("arrTodayTaskValue", arrTodayTaskValue);
		SaveInts("arrResultClaimTask", arrResultClaimTask);
	}

	public static void SaveControlSelect()
	{
		PlayerPrefs.SetInt("bGravity", bGravity ? 1 : 0);
	}

	/// <summary>
	/// Saves every setting of the settings screen, with the sensitivity as a fraction of its bar.
	/// </summary>
	public static void SaveGameSet(float fSensWidth)
	{
		sens_width = fSensWidth;
		SaveControlSelect();
		PlayerPrefs.SetInt("bSound", bSound ? 1 : 0);
		PlayerPrefs.SetInt("bMusic", bMusic ? 1 : 0);
		PlayerPrefs.SetInt("bNotify", bNotify ? 1 : 0);
		PlayerPrefs.SetFloat("sens_width", sens_width);
	}

	/// <summary>
	/// The close-notification event is reported once.
	/// </summary>
	public static void SetFlurryCloseNofity()
	{
		bFlurryCloseNotify = false;
		PlayerPrefs.SetInt("bFlurryCloseNotify", 0);
	}

	public static void RandomUserName()
	{
		strUsername = "Rider" + new System.Random().Next(1000, 10000);
		PlayerPrefs.SetString("strUsername", strUsername);
	}

	public static void SaveCompleteEquipUpTutorial()
	{
		bCompleteEquipUpTutorial = true;
		PlayerPrefs.SetInt("bCompleteEquipUpTutorial", 1);
	}

	/// <summary>
	/// Records today's daily-login claim as the consecutive day iSignTimes.
	/// </summary>
	public static void SaveSignIn(int iSignTimes)
	{
		strLastSignDate = Today();
		iLastSignTimes = iSignTimes;
		PlayerPrefs.SetString("strLastSignDate", strLastSignDate);
		PlayerPrefs.SetInt("iLastSignTimes", iLastSignTimes);
	}

	/// <summary>
	/// The offer's remaining time as "hh:mm:ss". The offer ends, and bShowOfferTime turns false,
	/// when the time runs out or the third horse is unlocked.
	/// </summary>
	public static string CheckOfferTime()
	{
		if (bShowOfferTime && (bUnlockThirdHorse || RemainOfferTime() <= TimeSpan.Zero))
		{
			bShowOfferTime = false;
		}
		return GetOfferTime();
	}

	public static string GetOfferTime()
	{
		if (!bShowOfferTime)
		{
			return string.Empty;
		}
		TimeSpan remain = RemainOfferTime();
		return ((int)remain.TotalHours).ToString("00") + ":" + remain.Minutes.ToString("00") + ":" + remain.Seconds.ToString("00");
	}

	static TimeSpan RemainOfferTime()
	{
		return dtOfferStart.AddSeconds(OFFER_TIME_SECONDS) - DateTime.Now;
	}

	public static bool bUnlockThirdHorse
	{
		get { return arrbHorseUnlock[2]; }
	}
}
