/// <summary>
/// Recruit kinds passed to HeroRecruitProxy.SendReqRecruit (the one-draw callers pass 0 and 2).
/// </summary>
public static class ENMRecruitType
{
	public const int TENTYPE = 1;
}
