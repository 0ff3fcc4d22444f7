using UnityEngine;

/// <summary>
/// State shared between the menu scene and the race scene.
/// </summary>
public class CommonData
{
	public static EuScence euCurScence = EuScence.enum_scence_ui;
	/// <summary>
	/// AI horses in the race; the player's horse is index 0 of the race's horse arrays, so the
	/// race has m_AiCount + 1 horses.
	/// </summary>
	public static int m_AiCount = 0;
	public static int m_iHorseCount = 1;
}

/// <summary>
/// The race track that the transition scene loads next.
/// </summary>
public class ShiftToNextScence
{
	public static EuShiftNextScence g_euShiftNextScence = EuShiftNextScence.enum_next_scence_game_ring;
}

/// <summary>
/// The title screen's camera, recorded when the player enters the stable and restored on the way
/// back.
/// </summary>
public class SaveCamearOriData
{
	public static Vector3 vtCameraOriPos;
	public static Vector3 vtCamearOriEulerAngle;
}
