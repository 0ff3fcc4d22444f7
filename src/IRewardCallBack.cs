/// <summary>
/// Told by the confirmation popup's OK which item to grant.
/// </summary>
public interface IRewardCallBack
{
	void SaveRewardData(int index);
}
