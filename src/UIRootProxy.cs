/// <summary>
/// Notification ids of the chapter card (UIRootProxy is used only as this holder).
/// </summary>
public static class UIRootProxy
{
	public const int SHOW_WORLD_BUBBLE = NotifyEnum.ShowTextTips;
}
