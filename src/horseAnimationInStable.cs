using UnityEngine;

/// <summary>
/// A horse in its stall. When the stable asks for the horse sound, the horse in the open stall
/// neighs once.
/// </summary>
public class horseAnimationInStable : MonoBehaviour
{
	public static bool bPlaySound = true;
	public int iStall;

	void Update()
	{
		if (bPlaySound && CFileData.g_euHorseSound == EuPlaySoundInStable.enum_horse_play_sound_yes && ShiftHorseOp.iCurHorseIndex == iStall)
		{
			animation.Play("HorseNeigh");
			CFileData.g_euHorseSound = EuPlaySoundInStable.enum_horse_play_sound_no;
		}
	}
}
