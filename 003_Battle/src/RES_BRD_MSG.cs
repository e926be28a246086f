/// <summary>
/// Notification ids of the lottery and magical box windows. Ids that pair only inside this holder
/// take 0x302400+n, a range no other id uses.
/// </summary>
public enum RES_BRD_MSG
{
	BRD_LOGIN_LOTTERY = 0x302401,
	BRD_LOGIN_LOTTERY_TIME = 0x302402,
	BRD_LOTTERY = 0x302403,
	BRD_LOTTERY_TIME = 0x302404,
	BRD_PLAYER_USE_MAGICALBOX = 0x302405,
	RES_BRD_OPEN_MAGICAL_BOX = 0x302406,
	RES_BRD_MAGICAL_BOX_INFO = (int)NET_ID_DEFINE.ID.AckMagicalBoxInfo,
}
