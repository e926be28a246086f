/// <summary>
/// Notification ids that EmbattleProxy sends. Ids that pair only inside this holder take
/// 0x303500+n, a range no other id uses.
/// </summary>
public enum NotifyTypeID
{
	NT_FIGHT_POWER_UPDATE = 0x303501,
}
