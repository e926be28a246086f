/// <summary>
/// Notification ids of the world boss, invade and gift windows. Ids that pair only inside this
/// holder take 0x301600+n, a range no other id uses.
/// </summary>
public static class NotificationDefine
{
	public const int InvadeAttachMonsterInfo = 0x301601;
	public const int InvadeAttachNewMonster = 0x301602;
	public const int InvadeCityChangeHp = 0x301603;
	public const int InvadeFinishLose = 0x301604;
	public const int InvadeFinishWin = 0x301605;
	public const int InvadeInitFriendNum = 0x301606;
	public const int InvadeInitOpenFlag = 0x301607;
	public const int InvadeOver = 0x301608;
	public const int InvadeRemoveMonster = 0x301609;
	// The online gifts' info come (VIPProxy).
	public const int NOTIFICATION_ACTIVE_CAN_GET_GIFT = (int)uCmdID.ReqOnlineRewardBaseInfo;
	// The returning-player gifts' info come, or a gift claimed (LegionCheckpointProxy).
	public const int NOTIFICATION_RETURN_CAN_GET_GIFT = (int)GAME_CMD.ACK_GET_BACK_GIFT_INFO_ACK;
	public const int NOTIFICATION_RETURN_CAN_YES_ALL_GET_GIFT = 0x30160C;
	public const int NOTIFICATION_ROLE_UP = 0x30160D;
	public const int ACK_WBOSS_BASE_INFO = (int)NET_ID_DEFINE.ID.AckWBossBaseInfo;
	public const int ACK_WBSS_REWARD = (int)NET_ID_DEFINE.ID.AckWBSSReward;
	public const int ACK_WBSS_DAMANGE_RANK = (int)NET_ID_DEFINE.ID.AckWBSSDamangeRank;
	public const int ACK_WBSS_BUY_FIGHT_TIMES = (int)NET_ID_DEFINE.ID.AckWBSSBuyFightTimes;
	public const int ACK_FIGHT_WBOSS_BATTLE_GROUND = (int)NET_ID_DEFINE.ID.AckFightwbossBattleGround;
	public const int ACK_FIGHT_WBOSS_BATTLE_COMMIT = (int)NET_ID_DEFINE.ID.AckFightwbossBattleCommit;
	public const int NTY_WBOSS_BORN = (int)NET_ID_DEFINE.ID.NtyBossBorn;
	public const int ERROR_CODE_NOTIF = NotifyEnum.ShowTextTips;
	public const int UI_ADD_ITEM_COINS_ICON = NotifyEnum.ShowItemCoinCollectAnim;
}
