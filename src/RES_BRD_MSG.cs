/// <summary>
/// Notification ids of the lottery and magical box windows: the replies their proxies hand on
/// under the reply's id. Ids that pair only inside this holder take 0x302400+n, a range no other
/// id uses.
/// </summary>
public enum RES_BRD_MSG
{
	/// <summary>LotteryProxy took a login lottery draw reply (it hands it on under the reply id).</summary>
	BRD_LOGIN_LOTTERY = (int)PROTO_ID.PROTO_NG_ACK_REQUEST_LOGIN_LOTTERY,
	/// <summary>LotteryProxy took the login lottery's info (its time left).</summary>
	BRD_LOGIN_LOTTERY_TIME = (int)PROTO_ID.PROTO_NG_ACK_LOGIN_LOTTERY_INFO,
	/// <summary>LotteryProxy took a lottery draw reply.</summary>
	BRD_LOTTERY = (int)PROTO_ID.PROTO_NG_ACK_REQUEST_LOTTERY,
	/// <summary>LotteryProxy took the lottery's info (its time left).</summary>
	BRD_LOTTERY_TIME = (int)PROTO_ID.PROTO_NG_ACK_LOTTERY_INFO,
	BRD_PLAYER_USE_MAGICALBOX = 0x302405,
	/// <summary>HeroRecruitProxy took a magical box draw reply.</summary>
	RES_BRD_OPEN_MAGICAL_BOX = (int)NET_ID_DEFINE.ID.AckMagicalBox,
	RES_BRD_MAGICAL_BOX_INFO = (int)NET_ID_DEFINE.ID.AckMagicalBoxInfo,
}
