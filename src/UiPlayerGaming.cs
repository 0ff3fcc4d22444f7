using UnityEngine;

/// <summary>
/// The race HUD. The left and right buttons steer in manual control and hide under gravity control;
/// bRefreshControl asks the HUD to show the saved control mode.
/// </summary>
public class UiPlayerGaming : MonoBehaviour
{
	public static UiPlayerGaming instance;
	public static bool bRefreshControl = false;
	public GameObject objPush;
	public GameObject objLeft;
	public GameObject objRight;
	public GameObject objAddSpeed;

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

	void Update()
	{
		if (bRefreshControl)
		{
			objLeft.active = !CFileData.bGravity;
			objRight.active = !CFileData.bGravity;
			bRefreshControl = false;
		}
	}

	/// <summary>
	/// The button's position in viewport units; z is its distance for the tutorial camera.
	/// </summary>
	public Vector3 GetPushBtnInScreenPos()
	{
		return objPush.transform.position;
	}

	public Vector3 GetLeftBtnInScreenPos()
	{
		return objLeft.transform.position;
	}

	public Vector3 GetAddSpeedToolInScreenPos()
	{
		return objAddSpeed.transform.position;
	}
}
