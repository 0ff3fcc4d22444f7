using UnityEngine;

/// <summary>
/// The race's third-person camera. The race starts with the control select; its OK asks this
/// camera for the race HUD.
/// </summary>
public class CTPCamera : MonoBehaviour
{
	public static CTPCamera m_oInstance;
	public bool bCompleteControlSelect = false;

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

	void Start()
	{
		GamingScenceUIMgr.instance.ActiveControlSelectChapterUI();
	}

	public void IninGamingUI()
	{
		GameObject objGamingUI = Instantiate(Resources.Load("UI/PlayerGamingUI", typeof(GameObject))) as GameObject;
		objGamingUI.name = "PlayerGamingUI";
		objGamingUI.transform.parent = GamingScenceUIMgr.instance.transform;
		CPlayer.m_oInstance.oGamingUI = objGamingUI.GetComponent<UiPlayerGaming>();
	}
}
