/// <summary>
/// Notification ids of the artifact windows. Ids that pair only inside this holder take 0x301E00+n,
/// a range no other id uses.
/// </summary>
public static class DJNotificationType
{
	public const int ARTIFACT_HERO_SWITCH_SUCC = 0x301E01;
	public const int TIPS_MSGBOX_FRESH = NotifyEnum.ShowTextTips;
}
