/// <summary>
/// Reward money kinds of a task.
/// </summary>
public enum eGAME_MONEY
{
	GM_GOLD = 1,
	GM_EXP = 2,
}
