/// <summary>
/// Reward money kinds of a task, by their Coin ids (PlayerProxy.CoinType): gold and the role's
/// experience are scaled by the role level's RoleExp row.
/// </summary>
public enum eGAME_MONEY
{
	GM_GOLD = (int)PlayerProxy.CoinType.GOLD,
	GM_EXP = (int)PlayerProxy.CoinType.MAINHEROEXP,
}
