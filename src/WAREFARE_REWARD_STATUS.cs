/// <summary>
/// Reward states of the ware-fare activity: 0 (today's reward still to take, which the main
/// screen's badge shows) or taken.
/// </summary>
public enum WAREFARE_REWARD_STATUS
{
	WAREFARE_HAVE_REWARD = 1,
}
