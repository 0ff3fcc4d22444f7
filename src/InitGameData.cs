/*
 * Calls LevelInformation.Init and then PlayerHorseData.Init when this object wakes.
 */
using UnityEngine;
 
public class InitGameData : MonoBehaviour {

    void Awake()
    {
		LevelInformation.Init();
		PlayerHorseData.Init();
    }
}
