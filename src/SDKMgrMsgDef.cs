/// <summary>
/// Login kinds of the SDK login windows (SDKProxy.LoginEx); YYBLoginWndComponent passes 1 and 2 for
/// its two kinds, so the guest login is 0. SDKMgrMsgDef is used only as this holder.
/// </summary>
public class SDKMgrMsgDef
{
	public enum LOGIN_TYPE
	{
		GUEST = 0,
	}
}
