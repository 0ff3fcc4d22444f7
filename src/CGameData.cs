/// <summary>
/// One view over CFileData for the screens: owned coins, horses, stars and progress, and the
/// purchases that spend coins.
/// </summary>
public class CGameData
{
	private static CGameData instance = null;

	public static CGameData GetInstance()
	{
		if (instance == null)
			instance = new CGameData();
		return instance;
	}

	public int iTotalCoinCount
	{
		get { return CFileData.coinCount; }
	}

	/// <summary>
	/// Number of owned horses.
	/// </summary>
	public int iTotalHorseCount
	{
		get { return CFileData.horseCount; }
	}

	/// <summary>
	/// The highest level reached, from 1: a level opens once the one before it has a star.
	/// </summary>
	public int iMaxLevelNum
	{
		get
		{
			int iLevel = 1;
			while (iLevel < CFileData.LEVEL_COUNT && CFileData.arrLevelStar[iLevel - 1] > 0)
			{
				iLevel++;
			}
			return iLevel;
		}
	}

	public string ShowCoin()
	{
		return CFileData.coinCount.ToString();
	}

	/// <summary>
	/// Stars earned over all levels.
	/// </summary>
	public string ShowStar()
	{
		int iStar = 0;
		for (int i = 0; i < CFileData.LEVEL_COUNT; i++)
		{
			iStar += CFileData.arrLevelStar[i];
		}
		return iStar.ToString();
	}

	public int GetEquipLevelOfHorse(int iHorseID, EQUIP_NAME equipName)
	{
		return CFileData.arrEuipLevelHorse[iHorseID, (int)equipName];
	}

	/// <summary>
	/// Spends the price and raises the equipment one level.
	/// </summary>
	public void UpdateEquipOfHorse(int iHorseID, EQUIP_NAME equipName, int iPrice)
	{
		CFileData.SetCoinCount(-iPrice);
		CFileData.arrEuipLevelHorse[iHorseID, (int)equipName]++;
		CFileData.SaveEquipLevel();
	}

	public void unlockHorseComplete(int iHorseID, int iPrice)
	{
		CFileData.SetCoinCount(-iPrice);
		CFileData.arrbHorseUnlock[iHorseID] = true;
		CFileData.SaveHorseUnlock();
	}
}
