/// <summary>
/// Notification ids of the camp grain windows. Ids that pair only inside this holder take
/// 0x302600+n, a range no other id uses.
/// </summary>
public static class NotifyCommand
{
	public const int NTY_CampGrainInfo = 0x302601;
	public const int SHOW_HELPTIP = NotifyEnum.ShowTextTips;
	public const int Show_TopLoadingWnd_SceneLoadingFadeIn = TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN;
}
