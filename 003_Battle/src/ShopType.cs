/// <summary>
/// Shop tabs of the legion shop window.
/// </summary>
public enum ShopType
{
	DIAMOND_SHOP = 1,
	EXPLOIT_SHOP = 2,
	GONG_XUN = 3,
	GUANGXIAN_SHOP = 4,
	HONOUR_SHOP = 5,
	INLURY_SHOP = 6,
	JADE_SHOP = 7,
	NC_SHOP = 8,
	OCCUPYLEAGUE_SHOP = 9,
	REST_SHOP = 10,
	SOLDIERS_SHOP = 11,
}
