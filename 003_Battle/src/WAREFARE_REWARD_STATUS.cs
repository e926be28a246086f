/// <summary>
/// Reward states of the ware-fare activity.
/// </summary>
public enum WAREFARE_REWARD_STATUS
{
	WAREFARE_HAVE_REWARD = 0,
}
