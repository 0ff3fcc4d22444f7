using UnityEngine;

/// <summary>
/// A horse that the computer rides.
/// </summary>
public class AiHorse : MonoBehaviour
{
	public CHorse m_objHorse;
}
