/// <summary>
/// Notification ids of the player info and gift windows. Ids that pair only inside this holder take
/// 0x301900+n, a range no other id uses.
/// </summary>
public static class NotiyDefine
{
	// The gift window's are the ids VIPProxy sends on its replies.
	public const int C2S_CallBackPath = (int)uCmdID.ReqActLevelGiftRecord;
	public const int C2S_PlayerChangeIcon = 0x301902;
	public const int C2S_Player_RecyclingResponse = 0x301903;
	public const int C2S_Player_RefushPlayerInfo = 0x301904;
	public const int C2S_Player_RefushUseProps = (int)uCmdID.ReqActGetLevelGift;
	public const int C2S_Player_RefushZhangli_Atk_Hp_DefTra = 0x301906;
	public const int C2S_Player_RetNewMail = 0x301907;
	public const int C2S_RoleInfo_BagPropsList_Refush = (int)uCmdID.ReqActGiftRecord;
	public const int C2S_RoleInfo_Refush = (int)uCmdID.ReqActGetGift;
	public const int M2C_MainScene_Bookstore_Play = (int)uCmdID.ReqLoginPaySum;
	public const int M2C_MainScene_Player_CloseInfo = 0x30190B;
	public const int M2C_MainScene_Player_ShowInfo = 0x30190C;
	public const int S2C_SnowMan_ExpShopInfo = 0x30190D;
	public const int S2C_guild_info_back = 0x30190E;
}
