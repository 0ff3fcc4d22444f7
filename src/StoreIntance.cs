/*
 * Only exposes one public store UI object field and contains no logic.
 */
using UnityEngine;

public class StoreIntance : MonoBehaviour
{

    public GameObject objStoreUi;
}
