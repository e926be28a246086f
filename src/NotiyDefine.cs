/// <summary>
/// Notification ids of the player info and gift windows. Those the player info window takes are the
/// ids its proxies send on a reply; ids that pair only inside this holder take 0x301900+n, a range no
/// other id uses.
/// </summary>
public static class NotiyDefine
{
	// The gift window's are the ids VIPProxy sends on its replies.
	public const int C2S_CallBackPath = (int)uCmdID.ReqActLevelGiftRecord;
	public const int C2S_PlayerChangeIcon = (int)NET_ID_DEFINE.ID.AckFashionIdList;
	public const int C2S_Player_RecyclingResponse = (int)MsgID.MSG_ACK_ACT_CODE;
	public const int C2S_Player_RefushPlayerInfo = (int)MsgID.MSG_ACK_MOD_PIC;
	public const int C2S_Player_RefushUseProps = (int)uCmdID.ReqActGetLevelGift;
	public const int C2S_Player_RefushZhangli_Atk_Hp_DefTra = (int)MsgID.MSG_NOTIFY_UPDATE_ROLEINFO;
	public const int C2S_Player_RetNewMail = 0x301907;
	public const int C2S_RoleInfo_BagPropsList_Refush = (int)uCmdID.ReqActGiftRecord;
	public const int C2S_RoleInfo_Refush = (int)uCmdID.ReqActGetGift;
	public const int M2C_MainScene_Bookstore_Play = (int)uCmdID.ReqLoginPaySum;
	public const int M2C_MainScene_Player_CloseInfo = 0x30190B;
	public const int M2C_MainScene_Player_ShowInfo = (int)MsgID.NG_ACK_PUSH_LIST;
	public const int S2C_SnowMan_ExpShopInfo = (int)MsgID.MSGID_GS2CLT_ACK_EXPSHOP_INFO;
	public const int S2C_guild_info_back = 0x30190E;
}
