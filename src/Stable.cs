using UnityEngine;

/// <summary>
/// The stable's six stall doors, in stall order, and the black overlay that covers the camera's
/// cut across the wall between stalls 3 and 4.
/// </summary>
public class Stable : MonoBehaviour
{
	public static Stable instance;
	public Transform[] transBarDoor;
	public Transform transBlackUI;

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
}
