/// <summary>
/// Kinds of the common buy window: the coin id (PlayerProxy.CoinType) to buy, the body of
/// Cmd.OpenCommonBuyDialog that ErrorCodeWnd unboxes as the coin id.
/// </summary>
public enum CommonBuyType
{
	eCBT_PowerBuy = (int)PlayerProxy.CoinType.AP,
	ecbt_SilverBuy = (int)PlayerProxy.CoinType.GOLD,
	ecbt_StaminaBuy = (int)PlayerProxy.CoinType.STAMINA,
}
