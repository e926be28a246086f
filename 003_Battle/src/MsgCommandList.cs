/// <summary>
/// Notification ids of the main scene window. Ids that pair only inside this holder take
/// 0x301700+n, a range no other id uses.
/// </summary>
public static class MsgCommandList
{
	public const int CheckNavUpdate = 0x301701;
	public const int CheckNotNavUpdate = 0x301702;
	public const int CloseJingjiYindao = 0x301703;
	public const int GSAckProcessASevenDApply = 0x301704;
	public const int GSAckProcessApply = 0x301705;
	public const int GSAckPvpWarRet = 0x301706;
	public const int GSAckRecordShopTimeInfo = 0x301707;
	public const int GSAckRecordTimeInfo = 0x301708;
	public const int GSAckUpdateLoginRefreshTime = 0x301709;
	public const int GSAckUpdateRefreshTime = 0x30170A;
	public const int GSActFriendTimeInfo = 0x30170B;
	public const int GSNtyBarbarianInfo = 0x30170C;
	public const int GSNtySnowManInfoResult = 0x30170D;
	public const int GuideStepFinished = GuideMediator.GUIDE_OPEN;
	public const int OpenJingjiYindao = 0x30170F;
	public const int UIPveManager = 0x301710;
	public const int CheckModulePrompt = 1179655;
	public const int OpenTopLoadingWnd = TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN;
}
