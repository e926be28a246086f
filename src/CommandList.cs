/// <summary>
/// Notification ids that the lottery and mail proxies send. Ids that pair only inside this holder
/// take 0x302D00+n, a range no other id uses.
/// </summary>
public enum CommandList
{
	CMD_LOGIN_LOTTERY_OPEN = 0x302D01,
	// The mail changed: the main window counts the mails again for its mail button (the postman).
	CMD_UPDATEUI_FORPOSTMAN = MsgCommandList.CheckNotNavUpdate,
}
