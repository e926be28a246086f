/// <summary>
/// Notification ids that CampGrainProxy sends. Ids that pair only inside this holder take
/// 0x303B00+n, a range no other id uses.
/// </summary>
public enum UINotifcation
{
	NOTIFY_BUY_ROLE_LIST = 0x303B01,
	UI_GET_TRADE_DATA_COM = 0x303B02,
}
