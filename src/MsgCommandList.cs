/// <summary>
/// Notification ids of the main scene window: the badge checks that TaskProxy and PromotionsProxy
/// send (1179649, 1179650, 1179655), the bun replies that PlayerProxy passes on; ids that pair only
/// inside this holder take 0x301700+n, a range no other id uses.
/// </summary>
public static class MsgCommandList
{
	public const int CheckNavUpdate = 1179649;
	public const int CheckNotNavUpdate = 1179650;
	public const int CloseJingjiYindao = 0x301703;
	// The carnival's and the seven-day tasks' news that TaskProxy sends: the main city shows their
	// buttons, countdowns and dots again.
	public const int GSAckProcessASevenDApply = 2097223;
	public const int GSAckProcessApply = 2097184;
	public const int GSAckPvpWarRet = (int)MsgID.NG_ACK_BUN;
	public const int GSAckRecordShopTimeInfo = 0x301707;
	public const int GSAckRecordTimeInfo = 0x301708;
	public const int GSAckUpdateLoginRefreshTime = 0x301709;
	public const int GSAckUpdateRefreshTime = 0x30170A;
	public const int GSActFriendTimeInfo = 0x30170B;
	public const int GSNtyBarbarianInfo = 0x30170C;
	public const int GSNtySnowManInfoResult = 0x30170D;
	public const int GuideStepFinished = GuideMediator.GUIDE_OPEN;
	public const int OpenJingjiYindao = 0x30170F;
	public const int UIPveManager = (int)MsgID.NG_NTY_BUNSTATE_GET;
	public const int CheckModulePrompt = 1179655;
	public const int OpenTopLoadingWnd = TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN;
}
