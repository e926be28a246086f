/// <summary>
/// Notification ids of the talent card window. Ids that pair only inside this holder take
/// 0x303400+n, a range no other id uses.
/// </summary>
public enum CampConmand
{
	CAMP_WND = 0x303401,
	OPEN_WND_GETCOIN = 0x303402,
	UPDATE = NotifyEnum.ShowItemCoinCollectAnim,
}
