/// <summary>
/// Notification ids that GuildProxy sends. Ids that pair only inside this holder take 0x302800+n, a
/// range no other id uses.
/// </summary>
public enum UpdateSystemNotifyID
{
	LEAGUEBATTLE_UPDATE = 0x302801,
	GUILD_LOG_NOTICE = NotifyEnum.ShowTextTips,
	SHOW_MAIN_PRMPT = MsgCommandList.CheckModulePrompt,
}
