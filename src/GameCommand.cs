/// <summary>
/// Notification ids of the player and VIP proxies. Ids that pair only inside this holder take
/// 0x301500+n, a range no other id uses.
/// </summary>
public static class GameCommand
{
	/// <summary>
	/// The player's data is all in: the guide, which drops its step notices until then, shows its
	/// step.
	/// </summary>
	public const int ALL_INIT_DATA_LOADED = GuideMediator.GUIDE_OPEN;
	public const int LOGIN_INIT_DATA_LOADED = 0x301502;
	public const int LOGIN_LOAD_UI = 0x301503;
	public const int PLAYER_DIAMOND_CHANGE = 0x301504;
	public const int PLAYER_VIP_LEVEL_CHANGE = 0x301505;
	public const int SHOW_MSGBOX_COUNT = 0x301506;
	public const int NOTIFY_ERROR_MSG = NotifyEnum.ShowTextTips;
	public const int UI_MESSAGE_SHOW_INFO = NotifyEnum.ShowTextTips;
	public const int UI_FLY_PROP_ICON = NotifyEnum.ShowItemCoinCollectAnim;
	public const int UPDATE_MAIN_PROMPT = MsgCommandList.CheckModulePrompt;
	public const int Login_Init_Progress_Update = SGNotificationDefine.NTF_SET_LOADING_PROCENT;
}
