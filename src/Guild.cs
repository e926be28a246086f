/// <summary>
/// Guild window ids: donate kinds and the error tip.
/// </summary>
public static class Guild
{
	public const int NOTICE_ERROR = NotifyEnum.ShowTextTips;
	public const int DONATE_GOLD = 1;
	public const int DONATE_COIN = 2;
}
