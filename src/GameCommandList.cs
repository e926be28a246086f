/// <summary>
/// Notification ids of the main scene window. The chat panel's five are those that ChatProxy sends
/// again under their message ids once handled; ids that pair only inside this holder take
/// 0x301A00+n, a range no other id uses.
/// </summary>
public static class GameCommandList
{
	public const int GSAckMonthlyCardHasReward = 0x301A01;
	public const int GSAckMonthlyCardRewarded = 0x301A02;
	public const int GSAckUpdateFund = 0x301A03;
	public const int GSAckYellowMonthlyCardHasReward = 0x301A04;
	public const int GSNtyBroadcastCountChanged = (int)NET_ID_DEFINE.ID.ID_GSTNotifyChat;
	// The gift tips are VIPProxy's news of the level gift records and of the gift records.
	public const int GSNtyCrystalInfoResult = (int)uCmdID.ReqActLevelGiftRecord;
	public const int GSNtyFundInfoResult = (int)uCmdID.ReqActGiftRecord;
	public const int GSNtyGetCoupletMsgRet = (int)NET_ID_DEFINE.ID.AckRolesShowInfo;
	public const int GSNtyNewRecruitNum = (int)NET_ID_DEFINE.ID.ID_GSTNotifySystem;
	public const int GSNtyPushCoupletMsgResult = (int)NET_ID_DEFINE.ID.AckChat;
	public const int GSNtyRPGInfoResult = (int)NET_ID_DEFINE.ID.AckChatInfo;
	public const int GSResActiveRecruitInfo = 0x301A0C;
	public const int GSResPushHeroRec = 0x301A0D;
	public const int GSNtyLoginInitInfo = (int)NET_ID_DEFINE.ID.GSNtyLoginInitInfo;
}
