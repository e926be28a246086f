/// <summary>
/// Mall shop kinds of MallProxy: the mystical shop is the jade shop (ShopType.JADE_SHOP), whose
/// goods come from the Mysticshop table.
/// </summary>
public enum EnumShopTypes
{
	Mystical = 2,
}
