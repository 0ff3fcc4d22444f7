using UnityEngine;

/// <summary>
/// The black background of a screen shift. A screen's ShiftUI locks input, disables further
/// shifts, shows this background and runs its target 0.5 s later; once that has run, the
/// background unlocks input, enables the next shift and hides.
/// </summary>
public class ShiftUiWithBackground : MonoBehaviour
{
	public static ShiftUiWithBackground instance;
	public static bool g_bEnableShift = true;
	public static bool g_bLockUI = false;
	public static float fStartTime;
	/// <summary>
	/// Longer than the 0.5 s after which the target runs.
	/// </summary>
	const float SHIFT_TIME = 0.6f;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// A scene load that a shift started ends the shift with the background.
	/// </summary>
	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
			g_bLockUI = false;
			g_bEnableShift = true;
		}
	}

	void Update()
	{
		if (Time.time - fStartTime >= SHIFT_TIME)
		{
			g_bLockUI = false;
			g_bEnableShift = true;
			DynamicLoadUI.instance.InactiveBlackgroundUI();
		}
	}
}
