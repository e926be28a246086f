/*
 * Aliases of other holders' ids; four equal NotifyEnum.ShowTextTips, so they reach the same
 * observers and cannot be separate case labels in one switch.
 */
namespace CALNEREN.Interfaces
{
	/// <summary>
	/// Notification ids that CALNEREN users send.
	/// </summary>
	public static class NotifyTypes
	{
		public const int CommonTipsShow = NotifyEnum.ShowTextTips;
		public const int ShowInfoTips = NotifyEnum.ShowTextTips;
		public const int SystemTips = NotifyEnum.ShowTextTips;
		public const int SceneLoadingFadeInStart = TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN;
		public const int ErrorCodeWnd = NotifyEnum.ShowTextTips;
		public const int NOTIFY_MAIN_PROMPT = MsgCommandList.CheckModulePrompt;
	}
}
