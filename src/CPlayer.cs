using UnityEngine;

/// <summary>
/// The player's horse in the race, and the race HUD that steers it.
/// </summary>
public class CPlayer : MonoBehaviour
{
	public static CPlayer m_oInstance;
	public CHorse m_objHorse;
	public UiPlayerGaming oGamingUI;

	void Awake()
	{
		m_oInstance = this;
	}

	void OnDestroy()
	{
		if (m_oInstance == this)
		{
			m_oInstance = null;
		}
	}
}
