/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// VIPProxy uses. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one place.
/// </summary>
public static class CmdID
{
	public const int ReqGetVipGift = (int)NET_ID_DEFINE.ID.ReqGetVipGift;
	public const int ReqGetVipDayGift = (int)NET_ID_DEFINE.ID.ReqGetVipDayGift;
	public const int ReqGetVipGiftList = (int)NET_ID_DEFINE.ID.ReqGetVipGiftList;
	public const int ReqLoginPaySum = (int)NET_ID_DEFINE.ID.ReqLoginPaySum;
	public const int ReqGetLoginPaySumReward = (int)NET_ID_DEFINE.ID.ReqGetLoginPaySumReward;
	public const int ReqActGiftRecord = (int)NET_ID_DEFINE.ID.ReqActGiftRecord;
	public const int ReqActGetGift = (int)NET_ID_DEFINE.ID.ReqActGetGift;
	public const int ReqActPreSign = (int)NET_ID_DEFINE.ID.ReqActPreSign;
	public const int ReqActLevelGiftRecord = (int)NET_ID_DEFINE.ID.ReqLevelGiftRecord;
	public const int ReqActGetLevelGift = (int)NET_ID_DEFINE.ID.ReqGetLevelGift;
	public const int ReqFundStatus = (int)NET_ID_DEFINE.ID.ReqFundStatus;
	public const int ReqBuyFund = (int)NET_ID_DEFINE.ID.ReqBuyFund;
	public const int ReqFundReward = (int)NET_ID_DEFINE.ID.ReqGetFundReward;
	public const int ReqPayOpen = (int)NET_ID_DEFINE.ID.ReqPayOpen;
	public const int ReqPayStatus = (int)NET_ID_DEFINE.ID.ReqPayStatus;
	public const int ReqOnlineRewardBaseInfo = (int)NET_ID_DEFINE.ID.ReqOnlineRewardBaseInfo;
	public const int ReqGetOnlineReward = (int)NET_ID_DEFINE.ID.ReqGetOnlineReward;
	public const int ReqShoping = (int)ProtocalID_GS.NGReqShoping;
}
