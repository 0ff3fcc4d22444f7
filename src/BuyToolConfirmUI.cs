/// <summary>
/// The shops' buy confirmation: the reward confirmation popup, whose OK calls the shop's
/// SaveRewardData with the tool's index.
/// </summary>
public class BuyToolConfirmUI : RewardConfirmUI
{
}
