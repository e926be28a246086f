/// <summary>
/// Kinds in the shop rows: the cost kind in CostValue[0] is a coin id (PlayerProxy.CoinType, the
/// id the price icon is read from), the condition kind in Limit[0] the role attribute that
/// ErrorCodeWnd.PlayerInfoCheck tests (PlayerProxy.RoleAttrType).
/// </summary>
public enum PropertyType
{
	COIN_TYPE_DIAMOND = (int)PlayerProxy.CoinType.DIAMOND,
	COIN_TYPE_SILVER = (int)PlayerProxy.CoinType.GOLD,
	COIN_TYPE_EXPLOIT = (int)PlayerProxy.CoinType.EXPLOIT,
	COIN_TYPE_HONOUR = (int)PlayerProxy.CoinType.HONOUR,
	COIN_TYPE_JADE = (int)PlayerProxy.CoinType.JADE,
	COIN_TYPE_NC = (int)PlayerProxy.CoinType.NATION_CONTRIBUTE,
	COIN_TYPE_GONGXUN = (int)PlayerProxy.CoinType.GONG,
	COND_ROLE_LEVEL = (int)PlayerProxy.RoleAttrType.RA_LEVEL,
	COND_VIPLEVEL = (int)PlayerProxy.RoleAttrType.RA_VIP_LEVEL,
}
