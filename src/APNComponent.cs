using UnityEngine;

/// <summary>
/// Push notifications: the platform hands over the device token (through SendMessage on the
/// GameObject "Game"), and once the player is logged in the token is reported to the notify
/// address of the client config. The desktop player gets no token, so nothing is reported.
/// </summary>
public class APNComponent : MonoBehaviour
{
    public bool isLogin = false;

    private string mDeviceToken = string.Empty;

    public void OnDeviceToken(string token)
    {
        mDeviceToken = token;
        if (isLogin)
        {
            SendNotifyDeviceID();
        }
    }

    public void SendNotifyDeviceID()
    {
        string url = ClientConfig.instance.notifyReprotAddress;
        if (string.IsNullOrEmpty(mDeviceToken) || string.IsNullOrEmpty(url))
        {
            return;
        }

        WWWForm form = new WWWForm();
        form.AddField("token", mDeviceToken);
        form.AddField("account", Game.GetSDKProxy().userID);
        form.AddField("serverid", LoginWnd.selectedServer.ToString());
        form.AddField("channel", SDKProxy.GetSDKChannel());
        Game.GetNetManager().ReqPostHttpURL(url, form.data);
    }
}
