/// <summary>
/// Notification ids of the camp grain window: what CampGrainProxy and CampProxy announce. The
/// grain info with carts comes as the carts' show info, tagged with the session 50688 (the grain
/// info's, CampGrainProxy.handleAckCampGrainInfo); without carts as the grain info reply itself.
/// A saved formation (the convoy's or the raid's) is the signal to send the start or the raid.
/// Ids that pair only inside this holder take 0x301D00+n, a range no other id uses.
/// </summary>
public static class NtyCommand
{
	public const int NTY_CampGrainInfo = 50688;
	public const int NTY_CampGrainPrevBattle = (int)NGSCmdID.NG_S_CAMP_ACTIVITY_ROLE_RANK;
	public const int NTY_CampGrainRobBattle = (int)MessageTypeID.MSG_GS_EMBATTLE_SAVE;
	public const int NTY_CampGrainRobBegin = (int)NGSCmdID.NG_S_CAMP_GRAIN_SELF_CAR;
	public const int NTY_CampGrainRobProgress = (int)NGSCmdID.NG_S_CAMP_GRAIN_ROB;
	public const int NTY_CampGrainTransportCar = 0x301D06;
	public const int NTY_CampGrainVoucher = 0x301D07;
	public const int RES_CampGrainCar = (int)NGSCmdID.NG_S_CAMP_GRAIN_INFO;
	public const int RES_CampGrainRanking = (int)NGSCmdID.NG_S_CAMP_ACTIVITY_CAMP_RANK;
	public const int RES_CampGrainSelfScore = (int)CMDGS.ACK_CAMP_ACT_SELF_RANK;
	public const int RES_CampRmTargActivityInfo = 0x301D0B;
}
