/// <summary>
/// Login proxy. Its command ids tell the login window how the server list request ended:
/// success shows the server selection, failure asks for the list again.
/// </summary>
public class LoginProxy : NetProxy
{
    public enum CmdID
    {
        NoticeLoginSuccess = SGNotificationDefine.NTF_Ack_ServerList,
        NoticeLoginFail = SGNotificationDefine.NTF_GAMELOBBY_NET_FAIL,
    }
    public static string NAME = "LoginProxy";

    public LoginProxy() : base(NAME)
    {
    }
}
