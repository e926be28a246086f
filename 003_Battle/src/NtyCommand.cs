/// <summary>
/// Notification ids of the camp grain window. Ids that pair only inside this holder take
/// 0x301D00+n, a range no other id uses.
/// </summary>
public static class NtyCommand
{
	public const int NTY_CampGrainInfo = 0x301D01;
	public const int NTY_CampGrainPrevBattle = 0x301D02;
	public const int NTY_CampGrainRobBattle = 0x301D03;
	public const int NTY_CampGrainRobBegin = 0x301D04;
	public const int NTY_CampGrainRobProgress = 0x301D05;
	public const int NTY_CampGrainTransportCar = 0x301D06;
	public const int NTY_CampGrainVoucher = 0x301D07;
	public const int RES_CampGrainCar = 0x301D08;
	public const int RES_CampGrainRanking = 0x301D09;
	public const int RES_CampGrainSelfScore = 0x301D0A;
	public const int RES_CampRmTargActivityInfo = 0x301D0B;
}
