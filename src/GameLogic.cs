using UnityEngine;

/// <summary>
/// A horse in the race. Its entity is the horse's body in the scene.
/// </summary>
public class CHorse
{
	public float m_fCurSpeed;
	public EuHorseState m_euState = EuHorseState.enum_Run;
	public float m_fTotalRunLength;
	public CHorseEntity m_oHorseEntity;
}

/// <summary>
/// The body of a race horse, on its object.
/// </summary>
public class CHorseEntity : MonoBehaviour
{
	public float m_fCurSpeed;
}

/// <summary>
/// The race's horses and their transforms; index 0 is the player's horse.
/// </summary>
public class CInstanceHorse
{
	public Transform[] m_arrHorsePos;
	public CHorse[] m_arrHorse;
}

/// <summary>
/// The race of the picked level: its horses, on layer 21 for the player and 26 for the AI, and the
/// race state.
/// </summary>
public class GameLogic : MonoBehaviour
{
	public static GameLogic instance;
	public static EuRaceState m_euRaceState = EuRaceState.raceBefore;
	public static float fStartRacingTime;
	public CInstanceHorse m_InstanHorse;

	/// <summary>
	/// The horses line up on the start line of the straight at x 40, one lane apart.
	/// </summary>
	void Awake()
	{
		instance = this;
		m_euRaceState = EuRaceState.raceBefore;
		CommonData.m_AiCount = LevelInformation.arrLevel[ChooseLevel.m_iLevelNum].sPersonCount - 1;
		CommonData.m_iHorseCount = CommonData.m_AiCount + 1;

		m_InstanHorse = new CInstanceHorse();
		m_InstanHorse.m_arrHorsePos = new Transform[CommonData.m_iHorseCount];
		m_InstanHorse.m_arrHorse = new CHorse[CommonData.m_iHorseCount];
		for (int i = 0; i < CommonData.m_iHorseCount; i++)
		{
			GameObject objHorse = new GameObject(i == 0 ? "PlayerHorse" : "AiHorse" + i);
			objHorse.transform.position = new Vector3(40 + 1.5f * i, 0, -120);
			objHorse.layer = i == 0 ? 21 : 26;
			CHorse horse = new CHorse();
			horse.m_oHorseEntity = objHorse.AddComponent<CHorseEntity>();
			if (i == 0)
			{
				objHorse.AddComponent<CPlayer>().m_objHorse = horse;
			}
			else
			{
				objHorse.AddComponent<AiHorse>().m_objHorse = horse;
			}
			m_InstanHorse.m_arrHorsePos[i] = objHorse.transform;
			m_InstanHorse.m_arrHorse[i] = horse;
		}
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}
}
