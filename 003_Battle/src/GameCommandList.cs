/// <summary>
/// Notification ids of the main scene window. Ids that pair only inside this holder take
/// 0x301A00+n, a range no other id uses.
/// </summary>
public static class GameCommandList
{
	public const int GSAckMonthlyCardHasReward = 0x301A01;
	public const int GSAckMonthlyCardRewarded = 0x301A02;
	public const int GSAckUpdateFund = 0x301A03;
	public const int GSAckYellowMonthlyCardHasReward = 0x301A04;
	public const int GSNtyBroadcastCountChanged = 0x301A05;
	// The gift tips are VIPProxy's news of the level gift records and of the gift records.
	public const int GSNtyCrystalInfoResult = (int)uCmdID.ReqActLevelGiftRecord;
	public const int GSNtyFundInfoResult = (int)uCmdID.ReqActGiftRecord;
	public const int GSNtyGetCoupletMsgRet = 0x301A08;
	public const int GSNtyNewRecruitNum = 0x301A09;
	public const int GSNtyPushCoupletMsgResult = 0x301A0A;
	public const int GSNtyRPGInfoResult = 0x301A0B;
	public const int GSResActiveRecruitInfo = 0x301A0C;
	public const int GSResPushHeroRec = 0x301A0D;
	public const int GSNtyLoginInitInfo = (int)NET_ID_DEFINE.ID.GSNtyLoginInitInfo;
}
