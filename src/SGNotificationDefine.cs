/// <summary>
/// Notification ids of the login screens: the lobby/game-server acks that GameLobbyProxy and
/// GameServerProxy forward (wire ids) and the login events. Ids that pair only inside this holder
/// take 0x301200+n, a range no other id uses.
/// </summary>
public static class SGNotificationDefine
{
	public const int A_ENTERGAME = 0x301201;
	public const int A_LoginNotice = 0x301202;
	public const int A_SDKLogin = 0x301203;
	public const int A_SDKLogout = 0x301204;
	public const int A_SDKSwitchAccount = 0x301205;
	public const int NTF_Ack_GETPALYERINFO = 0x301206;
	public const int NTF_Ack_ServerList = 0x301207;
	public const int NTF_GAMELOBBY_NET_FAIL = 0x301208;
	public const int NTF_GAMEWORLD_Ack_LoginWorld = 0x301209;
	public const int NTF_GAMEWORLD_NET_FAIL = 0x30120A;
	public const int NTF_LOGIN_UPDATE_CANCEL = 0x30120B;
	public const int NTF_LOGIN_UPDATE_FAIL = 0x30120C;
	public const int NTF_LOGIN_UPDATE_FINISH = 0x30120D;
	public const int NTF_LOGIN_UPDATE_OK = 0x30120E;
	public const int NTF_LOGIN_UPDATE_RESOUCE = 0x30120F;
	public const int NTF_RES_RESOLVE_FAILED = 0x301210;
	public const int NTF_SET_LOADING_PROCENT = 0x301211;
	public const int NTF_GAMELOBBY_Ack_LoginLobby = (int)NET_ID_DEFINE.ID.AckMsgLoginLobby;
	public const int NTF_Ack_RegisterAccount = (int)NET_ID_DEFINE.ID.AckMsgRegisterAccount;
	public const int NTF_Ack_LoginGame = (int)NET_ID_DEFINE.ID.AckLoginGame;
	public const int NTF_Ack_CreateRole = (int)NET_ID_DEFINE.ID.AckCreateRole;
}
