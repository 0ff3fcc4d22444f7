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
		if (objRewardUI == null)
		{
			objRewardUI = Instantiate(Resources.Load("UI/RewardConfirmUI", typeof(GameObject))) as GameObject;
			objRewardUI.name = "RewardConfirmUI";
			objRewardUI.transform.parent = this.transform;
		}
		objRewardUI.SetActiveRecursively(true);
	}

	/// <summary>
	/// Hides whichever popup shows: the buy-tool confirmation is the same popup class, so its OK
	/// and cancel come here too.
	/// </summary>
	public void InactiveRewardUI()
	{
		if (objRewardUI != null)
		{
			objRewardUI.SetActiveRecursively(false);
		}
		if (objBuyToolConfirmUI != null)
		{
			objBuyToolConfirmUI.SetActiveRecursively(false);
		}
	}

	public void ActiveBuyToolConfirmUI()
	{
		if (objBuyToolConfirmUI == null)
		{
			objBuyToolConfirmUI = Instantiate(Resources.Load("UI/BuyToolConfirmUI", typeof(GameObject))) as GameObject;
			objBuyToolConfirmUI.name = "BuyToolConfirmUI";
			objBuyToolConfirmUI.transform.parent = this.transform;
		}
		objBuyToolConfirmUI.SetActiveRecursively(true);
	}
}
