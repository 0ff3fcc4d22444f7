using UnityEngine;

/// <summary>
/// Puts a horse in each stall in ShiftHorseOp's stall order: owned horses first, then locked ones,
/// each group by id. The horse models are missing art, so each horse is an object named after it.
/// </summary>
public class CloneHorseInStable : MonoBehaviour
{
	public static CloneHorseInStable instance;
	private GameObject[] arrHorse = new GameObject[CFileData.HORSE_COUNT];

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	void Start()
	{
		ShiftHorseOp.InitRealityId();
		PlaceHorseInStall();
	}

	/// <summary>
	/// After an unlock, ranks the stalls again so that the new horse joins the owned ones.
	/// </summary>
	public void MoveUnlockHorseDataToTop()
	{
		ShiftHorseOp.bInitRealityId = false;
		ShiftHorseOp.InitRealityId();
		PlaceHorseInStall();
	}

	/// <summary>
	/// Stalls 0-3 line the wall at x -5.8 and stalls 4-5 the wall at x 6, at the z of the camera
	/// table in ShiftHorseOp; each horse stands behind its door.
	/// </summary>
	void PlaceHorseInStall()
	{
		float[] arrStallZ = { 5.8f, 1.1f, -3.6f, -8.3f, -7.6f, -2.9f };
		for (int i = 0; i < arrHorse.Length; i++)
		{
			if (arrHorse[i] == null)
			{
				arrHorse[i] = new GameObject();
				arrHorse[i].AddComponent<Animation>();
				arrHorse[i].AddComponent<horseAnimationInStable>().iStall = i;
				arrHorse[i].transform.parent = transform;
				arrHorse[i].transform.position = new Vector3(i < 4 ? -9f : 9f, 0, arrStallZ[i]);
			}
			arrHorse[i].name = PlayerHorseData.arrHorseInformation[ShiftHorseOp.g_arrHorseRealityID[i]].strName;
		}
	}
}
