/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// MallProxy uses. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one place.
/// </summary>
public enum ProtocalEventID_GS
{
	NGAckShopData = (int)NET_ID_DEFINE.ID.AckShopDataGet,
	NGAckRefreshShopList = (int)NET_ID_DEFINE.ID.AckRefreshShopList,
	NGAckResetShopBuyCount = (int)NET_ID_DEFINE.ID.AckResetShopBuyCount,
	NGAckSpecialShopList = (int)NET_ID_DEFINE.ID.AckSpecialShopList,
	NGAckSpecialShopping = (int)NET_ID_DEFINE.ID.AckSpecialShopping,
	NGAckSpecialShopReset = (int)NET_ID_DEFINE.ID.AckSpecialShopReset,
	GSNtySpecialShop = (int)NET_ID_DEFINE.ID.GSNtySpecialShop,
	NGAckPullModulePersons = (int)NET_ID_DEFINE.ID.AckPullModulePersons,
	NGAckPullOfflinePersons = (int)NET_ID_DEFINE.ID.AckPullOfflinePersons,
	GSNPVEAwardGetItem = (int)NET_ID_DEFINE.ID.GSNPVEAwardGetItem,
	NGAckShopping = 0xBD0A,
}
