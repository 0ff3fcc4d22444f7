/// <summary>
/// One equipment slot of a horse: the stat gains of each upgrade and the price of each of the five
/// levels, indexed by the current level.
/// </summary>
public class CHorseEquip
{
	public float ariseSpeedFactor;
	public float arisePowerFactor;
	public float ariseStaminaFactor;
	public int[] arisePrice;

	public CHorseEquip(float fSpeed, float fPower, float fStamina, int iBasePrice)
	{
		ariseSpeedFactor = fSpeed;
		arisePowerFactor = fPower;
		ariseStaminaFactor = fStamina;
		arisePrice = new int[5] { iBasePrice, iBasePrice * 2, iBasePrice * 4, iBasePrice * 8, iBasePrice * 16 };
	}
}

public class CHorseInformation
{
	public string strName;
	public float fInitSpeed;
	public float fInitPower;
	public float fMaxStamina;
	public int iStarCount;
	public int iPrice;
	/// <summary>
	/// The level that the player must have reached to buy the horse.
	/// </summary>
	public int iUnlockLevelCount;
	public CHorseEquip horseRein;
	public CHorseEquip horseSaddle;
	public CHorseEquip horseShoe;
	public CHorseEquip horseWhip;
}

/// <summary>
/// The six horses, by id. Stats shown on screen are speed * 7, power * 20 and stamina, each out of
/// 250.
/// </summary>
public class PlayerHorseData
{
	public static CHorseInformation[] arrHorseInformation;

	/// <summary>
	/// Builds the table, then adds the rounded gains of every saved equipment level, as
	/// ShiftHorseOp.IsFinishUpdateEquip adds them on each upgrade.
	/// </summary>
	public static void Init()
	{
		arrHorseInformation = new CHorseInformation[CFileData.HORSE_COUNT]
		{
			NewHorse("Barb",          14f, 3.0f, 100f, 1, 0,     1,  300),
			NewHorse("Thoroughbreds", 16f, 3.5f, 110f, 2, 0,     1,  400),
			NewHorse("Arab",          18f, 4.0f, 120f, 3, 20000, 5,  500),
			NewHorse("Hanoverian",    20f, 4.5f, 135f, 4, 40000, 15, 600),
			NewHorse("Trakehner",     22f, 5.0f, 150f, 5, 60000, 30, 700),
			NewHorse("APAH",          25f, 6.0f, 170f, 6, 90000, 45, 800),
		};

		for (int i = 0; i < arrHorseInformation.Length; i++)
		{
			CHorseInformation horse = arrHorseInformation[i];
			CHorseEquip[] arrEquip = { horse.horseRein, horse.horseSaddle, horse.horseShoe, horse.horseWhip };
			for (int j = 0; j < 4; j++)
			{
				for (int iLevel = 0; iLevel < CFileData.arrEuipLevelHorse[i, j]; iLevel++)
				{
					horse.fInitSpeed += Round(arrEquip[j].ariseSpeedFactor);
					horse.fInitPower += Round(arrEquip[j].arisePowerFactor);
					horse.fMaxStamina += Round(arrEquip[j].ariseStaminaFactor);
				}
			}
		}
	}

	static CHorseInformation NewHorse(string strName, float fSpeed, float fPower, float fStamina, int iStar, int iPrice, int iUnlockLevel, int iEquipPrice)
	{
		CHorseInformation horse = new CHorseInformation();
		horse.strName = strName;
		horse.fInitSpeed = fSpeed;
		horse.fInitPower = fPower;
		horse.fMaxStamina = fStamina;
		horse.iStarCount = iStar;
		horse.iPrice = iPrice;
		horse.iUnlockLevelCount = iUnlockLevel;
		horse.horseRein = new CHorseEquip(0.4f, 0.1f, 2f, iEquipPrice);
		horse.horseSaddle = new CHorseEquip(0.1f, 0.1f, 8f, iEquipPrice);
		horse.horseShoe = new CHorseEquip(0.3f, 0.2f, 0f, iEquipPrice);
		horse.horseWhip = new CHorseEquip(0.5f, 0.1f, 0f, iEquipPrice);
		return horse;
	}

	//四舍五入保留一位小数
	static float Round(float fFactor)
	{
		return UnityEngine.Mathf.RoundToInt(fFactor * 10) * 0.1f;
	}
}
