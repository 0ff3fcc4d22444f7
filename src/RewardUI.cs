/*
 * Shows a reward as "x" plus the amount, then deactivates the whole object one second later.
 */
using UnityEngine;

public class RewardUI : MonoBehaviour {

    public GUIText textReward;
    public void SetRewardText(int reward)
    {
        textReward.text = "x" + reward.ToString();
        Invoke("DisableGameObject", 1);
    }
    private void DisableGameObject()
    {
        gameObject.SetActiveRecursively(false);
    }
}
