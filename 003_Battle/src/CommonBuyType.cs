/// <summary>
/// Kinds of the common buy window.
/// </summary>
public enum CommonBuyType
{
	eCBT_PowerBuy = 1,
	ecbt_SilverBuy = 2,
	ecbt_StaminaBuy = 3,
}
