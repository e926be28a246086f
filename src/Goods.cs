/// <summary>
/// Coins that the buy panels of CoinBuyUseTipsWndComponent sell, by their coin ids
/// (PlayerProxy.CoinType): COIN is the power (AP, icon 3), STAMINA the stamina (icon 4), COPPER the
/// silver that CoinBuyUseTipsWnd opens the copper panel for (coin id 2).
/// </summary>
public enum Goods
{
	COPPER = (int)PlayerProxy.CoinType.GOLD,
	COIN = (int)PlayerProxy.CoinType.AP,
	STAMINA = (int)PlayerProxy.CoinType.STAMINA,
}
