/// <summary>
/// Mall pages: the arena's challenge shop is the honour shop (ShopType.HONOUR_SHOP).
/// </summary>
public enum MallPage
{
	BP_CHALLENGESHOP = 3,
}
