/// <summary>
/// One race: its name, site, length in metres, number of riders and the three tasks that earn its
/// three stars.
/// </summary>
public class CLevel
{
	public string strLevelName;
	public string strSiteName;
	public EuSiteType euSite;
	public short sMatchLength;
	public short sPersonCount;
	public string strTaskOne;
	public string strTaskTwo;
	public string strTaskThree;
}

/// <summary>
/// The sixty levels. Sites take turns, and every ten levels the race grows longer.
/// </summary>
public class LevelInformation
{
	public static CLevel[] arrLevel;

	static string[] arrSiteName = new string[3] { "Mid-Autumn Ring", "Wuling Hills", "Shaolin Road" };

	public static void Init()
	{
		arrLevel = new CLevel[CFileData.LEVEL_COUNT];
		for (int i = 0; i < arrLevel.Length; i++)
		{
			CLevel level = new CLevel();
			level.strLevelName = "Mission " + (i + 1);
			level.euSite = (EuSiteType)(i % 3);
			level.strSiteName = arrSiteName[i % 3];
			level.sMatchLength = (short)(800 + 200 * (i / 10));
			level.sPersonCount = (short)(2 + i % 5);
			level.strTaskOne = "Finish the race";
			level.strTaskTwo = "Clear every jump";
			level.strTaskThree = "Win the race";
			arrLevel[i] = level;
		}
	}

	public static string GetTaskOneDesc(int iLevel)
	{
		return arrLevel[iLevel].strTaskOne;
	}

	public static string GetTaskTwoDesc(int iLevel)
	{
		return arrLevel[iLevel].strTaskTwo;
	}

	public static string GetTaskThreeDesc(int iLevel)
	{
		return arrLevel[iLevel].strTaskThree;
	}
}
