/// <summary>
/// Notification ids that AgentLocomotion sends. Ids that pair only inside this holder take
/// 0x302100+n, a range no other id uses.
/// </summary>
public static class NotifyName
{
	public const int CloseGlobalGuide = 0x302101;
	public const int ShowTips = NotifyEnum.ShowTextTips;
}
