/// <summary>
/// Shop types of the shop window (PlayerShopWnd.mTypeSign and the MallProxy requests): 1 to 6 are
/// the shops the side arrows step through (HRSceneShopLegionWndComponent.SetEnumKeys loads the
/// type by that number), 7 is the top-arena shop, 8 to 12 the guild-war tabs BtnSign1 to BtnSign5.
/// </summary>
public enum ShopType
{
	DIAMOND_SHOP = 1,
	JADE_SHOP = 2,
	HONOUR_SHOP = 3,
	GONG_XUN = 4,
	EXPLOIT_SHOP = 5,
	NC_SHOP = 6,
	INLURY_SHOP = 8,
	REST_SHOP = 9,
	SOLDIERS_SHOP = 10,
	GUANGXIAN_SHOP = 11,
	OCCUPYLEAGUE_SHOP = 12,
}
