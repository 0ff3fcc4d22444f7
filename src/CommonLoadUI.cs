using UnityEngine;

/// <summary>
/// Base of the scenes' UI managers: the popups that both scenes show, the reward popup and the
/// buy-tool confirmation, loaded on first use and kept hidden between uses.
/// </summary>
public class CommonLoadUI : MonoBehaviour
{
	/// <summary>
	/// Small phones free hidden panels instead of keeping them.
	/// </summary>
	protected bool bSmallPhone = false;
	public GameObject objRewardUI = null;
	public GameObject objBuyToolConfirmUI = null;

	public void ActiveRewardUI()
	{
		objRewardUI = ActivePanel(objRewardUI, "RewardConfirmUI");
	}

	/// <summary>
	/// Hides whichever popup shows: the buy-tool confirmation is the same popup class, so its OK
	/// and cancel come here too.
	/// </summary>
	public void InactiveRewardUI()
	{
		InactivePanel(objRewardUI);
		InactivePanel(objBuyToolConfirmUI);
	}

	public void ActiveBuyToolConfirmUI()
	{
		objBuyToolConfirmUI = ActivePanel(objBuyToolConfirmUI, "BuyToolConfirmUI");
	}

	/// <summary>
	/// Loads the panel from UI/strName on first use, under this object, and shows it.
	/// </summary>
	protected GameObject ActivePanel(GameObject objPanel, string strName)
	{
		if (objPanel == null)
		{
			objPanel = Instantiate(Resources.Load("UI/" + strName, typeof(GameObject))) as GameObject;
			objPanel.name = strName;
			objPanel.transform.parent = this.transform;
		}
		objPanel.SetActiveRecursively(true);
		return objPanel;
	}

	/// <summary>
	/// Hides the panel if it was ever loaded.
	/// </summary>
	protected void InactivePanel(GameObject objPanel)
	{
		if (objPanel != null)
		{
			objPanel.SetActiveRecursively(false);
		}
	}
}
