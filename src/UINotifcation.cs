/// <summary>
/// Notification ids that CampGrainProxy sends (as ushort). Ids that pair only inside this holder
/// take 0x3B00+n, a block no other id uses.
/// </summary>
public enum UINotifcation
{
	NOTIFY_BUY_ROLE_LIST = 0x3B01,
	UI_GET_TRADE_DATA_COM = 0x3B02,
}
