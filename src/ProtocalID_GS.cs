/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// MallProxy uses. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one place.
/// </summary>
public enum ProtocalID_GS
{
	NGReqShopData = (int)NET_ID_DEFINE.ID.ReqShopDataGet,
	NGReqRefreshShopList = (int)NET_ID_DEFINE.ID.ReqRefreshShopList,
	NGReqResetShopBuyCount = (int)NET_ID_DEFINE.ID.ReqResetShopBuyCount,
	NGReqSpecialShopList = (int)NET_ID_DEFINE.ID.ReqSpecialShopList,
	NGReqSpecialShopping = (int)NET_ID_DEFINE.ID.ReqSpecialShopping,
	NGReqSpecialShopReset = (int)NET_ID_DEFINE.ID.ReqSpecialShopReset,
	NGReqLeaveModule = (int)NET_ID_DEFINE.ID.ReqLeaveModule,
	NGReqJoinModule = (int)NET_ID_DEFINE.ID.ReqJoinModule,
	NGReqPullModulePersons = (int)NET_ID_DEFINE.ID.ReqPullModulePersons,
	NGReqPullOfflinePersons = (int)NET_ID_DEFINE.ID.ReqPullOfflinePersons,
	NGReqShoping = 0xBD09,
}
