using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo;
using UnityEngine;

/// <summary>
/// Bridge to the platform SDK (login, splash, analytics, store). It sits on the GameObject "Game"
/// so the native side can answer through SendMessage. This desktop player has no native SDK, so
/// the platform side is played here: the values set are kept, there is no third-party login
/// (the game's own account window is used), and no store or payment is available.
/// </summary>
public class SDKProxy : MonoBehaviour
{
    private const string DesktopChannel = "pc";

    public string userID;
    public string nickName;

    private string mPassword;
    /// <summary>
    /// With no third-party SDK the account has no separate secret: the account name is its
    /// password unless one was set.
    /// </summary>
    public string password
    {
        get
        {
            if (string.IsNullOrEmpty(mPassword) && !useThirdSDK)
            {
                return userID;
            }
            return mPassword;
        }
        set { mPassword = value; }
    }

    public bool useThirdSDK = false;
    public bool sdkInit = false;
    public bool showSplashFinsh = false;
    public bool hasPlayPrologue = false;

    /// <summary>
    /// Store price text by pay item id, as the store reports it. No store here, so it stays empty.
    /// </summary>
    public Dictionary<string, string> payItemInfoDic = new Dictionary<string, string>();

    #region 启动画面：原生启动画面，这个播放器没有
    public static void ShowSplashScreen()
    {
    }

    public static void SetSplashProgress(float progress)
    {
    }

    public static void HideSplashScreen()
    {
    }
    #endregion

    #region 渠道与设备
    public static string GetSDKChannel()
    {
        return DesktopChannel;
    }

    /// <summary>
    /// Analytics app key of the channel; none is registered for the desktop player.
    /// </summary>
    public static string GetTDKey()
    {
        return string.Empty;
    }

    /// <summary>
    /// Device description as a JSON object, each key one form field of the device report.
    /// </summary>
    public static string SendAndReturnDeviceInfo()
    {
        Hashtable info = new Hashtable();
        info.Add("channel", GetSDKChannel());
        info.Add("udid", SystemInfo.deviceUniqueIdentifier);
        info.Add("model", SystemInfo.deviceModel);
        info.Add("os", SystemInfo.operatingSystem);
        return MiniJSON.jsonEncode(info);
    }

    // 广告追踪：只在原生端存在
    public static void TJAD_Init()
    {
    }

    public static void TJDevice_Active()
    {
    }
    #endregion

    #region 登录
    public void InitProxy()
    {
        useThirdSDK = false;
        sdkInit = false;
        payItemInfoDic.Clear();
    }

    /// <summary>
    /// The native side answers its init with A_SDKLogin; sdkInit stays false, so the game shows
    /// its own account window.
    /// </summary>
    public void Init()
    {
        StartCoroutine(_notifyNextFrame(SGNotificationDefine.A_SDKLogin));
    }

    public void Login()
    {
        StartCoroutine(_notifyNextFrame(SGNotificationDefine.A_SDKLogin));
    }

    public void LoginEx(int loginType)
    {
        Login();
    }

    public void Logout()
    {
        ClearAccount();
        StartCoroutine(_notifyNextFrame(SGNotificationDefine.A_SDKLogout));
    }

    public void SwitchUser()
    {
        ClearAccount();
        StartCoroutine(_notifyNextFrame(SGNotificationDefine.A_SDKSwitchAccount));
        StartCoroutine(_notifyNextFrame(SGNotificationDefine.A_SDKLogin));
    }

    private void ClearAccount()
    {
        userID = null;
        mPassword = null;
        nickName = null;
    }

    // 原生回调在下一帧到达
    private IEnumerator _notifyNextFrame(int notifyId)
    {
        yield return null;
        Facade.Instance.SendNotification(notifyId);
    }

    /// <summary>
    /// App-store update prompt; there is no store on this player.
    /// </summary>
    public void CheckUpdate(bool force)
    {
        Debug.Log("SDKProxy.CheckUpdate force=" + force + ": no app store on this player");
    }

    public void SendMsgToSdk(string json)
    {
        Debug.Log("SDKProxy.SendMsgToSdk " + json);
    }

    public void OpenCenter()
    {
    }

    public void EnterFeedback()
    {
    }

    /// <summary>
    /// Platform share; none here, so the share is reported as not done.
    /// </summary>
    public void ShowThridShare(string name, string title, string des, System.Action<bool> callback)
    {
        if (callback != null)
        {
            callback(false);
        }
    }
    #endregion

    #region 支付
    /// <summary>
    /// Asks the store for the price of each pay item; no store answers, so no price is known.
    /// </summary>
    public void GameSDKPayItemInfo()
    {
        payItemInfoDic.Clear();
    }

    /// <summary>
    /// Store payment of an order the pay center made. No store is here, so the payment does not
    /// complete: nothing is charged, no charge notice follows, and the window says so.
    /// </summary>
    public void PayWithAmount(string amount, string orderId, string title, string roleId, string zoneId, string productId, string extra)
    {
        Debug.LogWarning("SDKProxy.PayWithAmount: order " + orderId + " (" + amount + ") is not paid: no store on this player");
        Facade.Instance.SendNotification(GameCommand.UI_MESSAGE_SHOW_INFO, Game.GetLanguageByKey("TelmeLio1015034"));
    }
    #endregion

    #region 统计：原生端收到的上报记在日志里
    /// <summary>
    /// The native analytics side receives the report; here it is recorded as a log line.
    /// </summary>
    private void Report(string what)
    {
        Debug.Log("SDKProxy: " + what + ", account " + userID);
    }

    public void UserInfo_EnterGame()
    {
        Report("enter game");
    }

    public void TJUserInfo_Registuser()
    {
        Report("register user");
    }

    public void TJUserInfo_Login()
    {
        Report("login");
    }

    public void TJUserInfo_Logout()
    {
        Report("logout");
    }

    public void TJUserInfo_CreateRole()
    {
        Report("create role");
    }

    public void TJUserInfo_Buy(int useType, int count)
    {
        Report("buy " + useType + " x" + count);
    }

    public void TJUserInfo_Pay(string payCount, string orderId, string itemId)
    {
        Report("pay " + payCount + " for " + itemId + ", order " + orderId);
    }
    #endregion
}
