/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// VIPProxy uses. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one place.
/// </summary>
public enum uCmdID
{
	ReqGetVipGiftID = (int)NET_ID_DEFINE.ID.AckGetVipGift,
	ReqGetVipDayGiftID = (int)NET_ID_DEFINE.ID.AckGetVipDayGift,
	ReqGetVipGiftListID = (int)NET_ID_DEFINE.ID.AckGetVipGiftList,
	ProtocolUser_ntyChargeSuccess = (int)NET_ID_DEFINE.ID.NtyChargeSuccess,
	ReqLoginPaySum = (int)NET_ID_DEFINE.ID.AckLoginPaySum,
	ReqGetLoginPaySumReward = (int)NET_ID_DEFINE.ID.AckGetLoginPaySumReward,
	ReqActGiftRecord = (int)NET_ID_DEFINE.ID.AckActGiftRecord,
	ReqActGetGift = (int)NET_ID_DEFINE.ID.AckActGetGift,
	ReqActPreSign = (int)NET_ID_DEFINE.ID.AckActPreSign,
	ReqActLevelGiftRecord = (int)NET_ID_DEFINE.ID.AckLevelGiftRecord,
	ReqActGetLevelGift = (int)NET_ID_DEFINE.ID.AckGetLevelGift,
	ReqFundStatus = (int)NET_ID_DEFINE.ID.AckFundStatus,
	ReqBuyFund = (int)NET_ID_DEFINE.ID.AckBuyFund,
	ReqFundReward = (int)NET_ID_DEFINE.ID.AckGetFundReward,
	ReqPayOpen = (int)NET_ID_DEFINE.ID.AckPayOpen,
	ReqPayStatus = (int)NET_ID_DEFINE.ID.AckPayStatus,
	ReqOnlineRewardBaseInfo = (int)NET_ID_DEFINE.ID.AckOnlineRewardBaseInfo,
	ReqGetOnlineReward = (int)NET_ID_DEFINE.ID.AckGetOnlineReward,
	ReqShopingID = (int)ProtocalEventID_GS.NGAckShopping,
}
