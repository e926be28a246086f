/// <summary>
/// Notification ids of the guide (GuideMediator is used only as this holder). Ids that pair only
/// inside this holder take 0x303A00+n, a range no other id uses.
/// </summary>
public static class GuideMediator
{
	public const int GUIDE_OPEN = 0x303A01;
}
