using UnityEngine;

/// <summary>
/// Base of the props along the track that horses knock over.
/// </summary>
public class BaseEquipment : MonoBehaviour
{
}
