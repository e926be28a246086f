/// <summary>
/// Notification ids of the camp grain windows. NTY_CampGrainInfo is the roles' show info that
/// CampGrainProxy hands on with its session as the body (NtyCommand.NTY_CampGrainInfo: the grain
/// info's carts).
/// </summary>
public static class NotifyCommand
{
	public const int NTY_CampGrainInfo = (int)NGSCmdID.NG_GC_ROLES_SHOW_INFO;
	public const int SHOW_HELPTIP = NotifyEnum.ShowTextTips;
	public const int Show_TopLoadingWnd_SceneLoadingFadeIn = TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN;
}
