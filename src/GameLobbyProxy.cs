/*
 * Sends login, account-registration and channel-record requests to the lobby connection, and
 * passes every lobby ack it hears on to the facade unchanged. Account, password and other strings
 * go out as zero-padded fixed-width UTF-8 fields built by StringToFixedBytes. Before a login is
 * sent, the chosen server type is stored in both the static loginServerID and PropLobbyCountInfo,
 * together with the account and password.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using SanGuo.Protocol;

public class GameLobbyProxy : NetProxy
{
    public static string NAME = "GameLobbyProxy";
    /// <summary>
    /// Static so GameServerProxy can include the chosen server in its device report.
    /// </summary>
    public static uint loginServerID;
    /// <summary>
    /// Set by SendReqRegisterAccountLobby to the last account and password it sent.
    /// </summary>
    string mRegistUserName;
    string mRegistPassword;
    /// <summary>
    /// Created in the constructor, so it is never null; SendReqLoginLobby overwrites it with each
    /// login's server type, account and password.
    /// </summary>
    public LobbyCountInfo PropLobbyCountInfo;

    public GameLobbyProxy() : base(NAME)
    {
        PropLobbyCountInfo = new LobbyCountInfo();
        mListMSGInterests.Add(SGNotificationDefine.NTF_GAMELOBBY_Ack_LoginLobby);
        mListMSGInterests.Add(SGNotificationDefine.NTF_Ack_RegisterAccount);
    }

    public class LobbyCountInfo
    {
        public uint gameServerType;
        public string account;
        public string password;
    }

    #region 消息
    private List<int> mListMSGInterests = new List<int>();
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    public override void HandleMSG(CALNEREN.Interfaces.INotification notification)
    {
        // Passes every lobby message straight on to the facade unchanged.
        Facade.SendNotification(notification.ID,notification.Body);
    }

    #endregion

    #region 发送消息
    #region 发送消息
    public void SendReqLoginLobby(uint gameServerType, string account, string password)
    {
        UnityEngine.Debug.Log("SendReqLogin_Lobby");
        // An empty or null account or password only logs and returns, leaving loginServerID and
        // PropLobbyCountInfo unchanged.
        if (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(password))
        {
            UnityEngine.Debug.Log("SendReqLoginLobby  acount or password is null");
            return;
        }
        NLReqMsgLoginLobby ngMsgLoginLobby = new NLReqMsgLoginLobby();
        // Fixed widths of 65 and 49 bytes are sent zero-padded; they must match the lobby's field
        // sizes.
        ngMsgLoginLobby.strAccount = StringToFixedBytes(account, 65);
        ngMsgLoginLobby.strPassword = StringToFixedBytes(password, 49);
        ngMsgLoginLobby.gameServerType = gameServerType;
        // Stored before the request is sent, so it holds the server that was asked for even before
        // any ack arrives.
        loginServerID = gameServerType;

        PropLobbyCountInfo.gameServerType = gameServerType;
        PropLobbyCountInfo.account = account;
        PropLobbyCountInfo.password = password;


        // These requests go to the lobby connection through SendProtocolToLobby, not to the game
        // server.
        MemoryStream msgStream = CommonFunc.GetMSGStream<NLReqMsgLoginLobby>(ngMsgLoginLobby);
        Game.GetNetManager().SendProtocolToLobby(msgStream, (int)NET_ID_DEFINE.ID.ReqMsgLoginLobby);
        msgStream = null;
        ngMsgLoginLobby = null;

    }

    public void SendReqRegisterAccountLobby(string account, string password, string inviteCode, string guestAccount = "", string guestPwd = "")
    {
        UnityEngine.Debug.Log("SendReqRegisterAccount_Lobby");
        // Only account and password are checked; a null inviteCode or guest value throws in
        // Encoding.UTF8.GetBytes.
        if (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(password))
        {
            UnityEngine.Debug.Log("SendReqRegisterAccountLobby  acount or password is null");
            return;
        }
        mRegistUserName = account;
        mRegistPassword = password;
        
        NLReqMsgRegisterAccount ngMsgRegisterAccount = new NLReqMsgRegisterAccount();
        ngMsgRegisterAccount.strAccount = StringToFixedBytes(account, 65);
        ngMsgRegisterAccount.strPassword = StringToFixedBytes(password, 49);
        ngMsgRegisterAccount.strInviteNumber = StringToFixedBytes(inviteCode, 17);
        ngMsgRegisterAccount.strGuestUniqueID = StringToFixedBytes(guestAccount, 65);
        ngMsgRegisterAccount.strGuestPassword = StringToFixedBytes(guestPwd, 49);
     
        MemoryStream msgStream = CommonFunc.GetMSGStream<NLReqMsgRegisterAccount>(ngMsgRegisterAccount);
        Game.GetNetManager().SendProtocolToLobby(msgStream, (int)NET_ID_DEFINE.ID.ReqMsgRegisterAccount);
        msgStream = null;
        ngMsgRegisterAccount = null;
    }

	/// <summary>
	/// Strings to fixed bytes.
	/// </summary>
	/// <returns>The to fixed bytes.</returns>
	/// <param name="str">String.</param>
	/// <param name="fixedLen">Fixed length.</param>
	public static byte[] StringToFixedBytes(string str, int fixedLen)
    {
        byte[] fixedBytes = new byte[fixedLen];
        byte[] strBytes = Encoding.UTF8.GetBytes(str);
        // At most fixedLen - 1 bytes are copied, so the last byte always stays zero.
        int copyLen = Math.Min(strBytes.Length, fixedLen - 1);
        // Backs off while the cut would land on a UTF-8 continuation byte (10xxxxxx), so no
        // character is split. Example: fixedLen 5 and "abcé" give bytes 61 62 63 C3 A9; copyLen
        // starts at 4, strBytes[4] is A9, a continuation byte, so copyLen drops to 3 and only
        // "abc" is copied.
        while (copyLen > 0 && copyLen < strBytes.Length && (strBytes[copyLen] & 0xC0) == 0x80)
            copyLen--;
        // A fixedLen of 0 makes copyLen -1, and BlockCopy then throws.
        Buffer.BlockCopy(strBytes, 0, fixedBytes, 0, copyLen);
        return fixedBytes;
    }

    /// <summary>
    /// The first parameter fills unDitchUserID and the second fills unUserID, which is the reverse
    /// of the field order used below.
    /// </summary>
    public void SendReqRecordChannelInfo(uint unDitchUserID, uint userID)
    {
        UnityEngine.Debug.Log("SendReqRecordChannelInfo");
        NLServerRecordDitchInfo req = new NLServerRecordDitchInfo();
        req.unUserID = userID;
        req.unDitchUserID = unDitchUserID;
        // Channel id is always sent as 0 from here.
        req.unDitchID = 0;

        MemoryStream msgStream = CommonFunc.GetMSGStream<NLServerRecordDitchInfo>(req);
        Game.GetNetManager().SendProtocolToLobby(msgStream, (int)NET_ID_DEFINE.ID.ServerRecordDitchInfo);
        msgStream = null;
        req = null;
    }

    #endregion

    #endregion
}
