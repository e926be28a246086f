/// <summary>
/// Notification ids that EmbattleProxy sends. Ids that pair only inside this holder take
/// 0x303D00+n, a range no other id uses.
/// </summary>
public enum TopMenu
{
	MsgAddNewWindow = 0x303D01,
}
