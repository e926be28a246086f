/*
 * Drives the login screen: it shows the selected server's name, ID and status, the player's
 * nickname and the app version, and it sends the two buttons into the login mediator. Clicking the
 * server list asks the LoginWnd mediator to switch to the server-select window and rebuilds that
 * window's lists. Clicking enter checks the shared LoginWnd.selectedServer against ServerListProxy
 * before asking the mediator to send the enter-game protocol. The canClickServerList flag decides
 * whether the server list opens and whether the selection is checked at all.
 */
using UnityEngine;
using ProtoBuf;
using CALNEREN.Patterns;

public class LoginWndComponent : MonoBehaviour 
{
    public UILabel lblWelcomeMsg;
    public UILabel lblCurrentServerInfo;
    public UILabel lblVersion;
    public GameObject goBtnServerList;
    public GameObject goBtnEnterGame;
    public BoxCollider forbidOperateCollider;
    public UISprite sprServerState;
    public UILabel lalServerID;
    public bool canClickServerList;
    public GameObject gameLoadingBar;
    public GameObject goSwithBtn;
    public UITexture bgTex;
    public GameObject bgObj;

    /// <summary>
    /// Replaces the default background with a texture from Resources named after the SDK channel.
    /// If there is no such texture, or no bgObj, nothing changes.
    /// </summary>
    public void BGChange()
    {

        if (bgTex != null)
        {

            Texture2D texture = Resources.Load("Textures/"+SDKProxy.GetSDKChannel(),typeof(Texture2D)) as Texture2D;
            if (texture != null && bgObj != null)
            {
                bgObj.SetActive(false);
                bgTex.gameObject.SetActive(true);
                bgTex.mainTexture = texture;
                // The size follows the UI root. For a 1024x768 root the texture is 1468x772, which
                // is the root height plus 4. For any root 640 or less tall, such as 1136x640, it
                // is a fixed 1320x692.
                Vector2 size = Game.GetUIRootSize();

                int height = (int)size.y + 4;
                int width = (int)size.x + 4;
                if (size.y > 640)
                {
                    width = 1468;
                }
                else
                {
                    height = 692;
                    width = 1320;
                }
                bgTex.SetDimensions(width, height);
            }
        }
    }
    void Start()
    {
        AddEventListener();

        if (lblVersion != null)
        {
            lblVersion.text = Game.Instance().appVersion;
        }
        if (goSwithBtn != null)
        {
            // The switch-account button stays hidden unless the channel name ends with "jp" or
            // starts with "antxyyb". Clicking it hides this window and the button before the SDK
            // switches user.
            goSwithBtn.SetActive(false);
            UIEventListener.Get(goSwithBtn).onClick = delegate(GameObject go)
            {
                gameObject.SetActive(false);
                Game.GetSDKProxy().SwitchUser();
                goSwithBtn.SetActive(false);
            };
            if(SDKProxy.GetSDKChannel().EndsWith("jp") || SDKProxy.GetSDKChannel().StartsWith("antxyyb"))
                goSwithBtn.SetActive(true);
        }
    }

    /// <summary>
    /// The handlers are assigned with "=", so each button has only this handler. Start calls this
    /// once.
    /// </summary>
    private void AddEventListener()
    {
        if (null != goBtnServerList)
        {
            UIEventListener.Get(goBtnServerList).onClick = OnBtnServerListClicked;
        }
        if (null != goBtnEnterGame)
        {
            UIEventListener.Get(goBtnEnterGame).onClick = OnBtnEnterGameClicked;
        }
    }

    /// <summary>
    /// 设置欢迎信息
    /// </summary>
	public void SetWelcomeInfo(int defaultServerId)
    {
        string serverInfo;
        // The proxy and the labels lalServerID and sprServerState are used without a null check.
        // Only lblCurrentServerInfo is checked.
        ServerListProxy proxy = Facade.Instance.RetrieveProxy(ServerListProxy.NAME) as ServerListProxy;
        DBServerData data = proxy.GetServerInfo(defaultServerId);

        if (data != null)
        {
            int status = data.ServerStatus + 50072;
            string color = FontMgr.FontColor_Green;
            if (status == 50073)
                color = FontMgr.FontColor_Green;
            else if (status == 50074)
                color = FontMgr.FontColor_Red;
            else
                color = FontMgr.FontColor_Grey;
            serverInfo = "[b]" + data.ServerName;
            lalServerID.text = "[b]" + defaultServerId.ToString();

            // FULL uses fwq1. NORMAL and RECOMMEND share fwq2, and MAINTAIN and NOOPEN share fwq3.
            // Any other status keeps whatever sprite was shown before.
            switch (data.ServerStatus)
            {
                case (int)ServerOption.EServerStatus.ESS_NORMAL:
                    sprServerState.spriteName = "SG_UI_AServer_fwq2";
                    break;
                case (int)ServerOption.EServerStatus.ESS_FULL:
                    sprServerState.spriteName = "SG_UI_AServer_fwq1";
                    break;
                case (int)ServerOption.EServerStatus.ESS_MAINTAIN:
                    sprServerState.spriteName = "SG_UI_AServer_fwq3";
                    break;
                case (int)ServerOption.EServerStatus.ESS_NOOPEN:
                    sprServerState.spriteName = "SG_UI_AServer_fwq3";
                    break;
                case (int)ServerOption.EServerStatus.ESS_RECOMMEND:
                    sprServerState.spriteName = "SG_UI_AServer_fwq2";
                    break;
                default:
                    break;
            }
        }
        else
        {
            // For an unknown server ID, only the name label falls back to localized text. The ID
            // label and status sprite keep their earlier values.
            serverInfo = Game.GetLanguageByKey("LoginUI0010");
        }

        if (lblCurrentServerInfo != null)
        {
            lblCurrentServerInfo.text = serverInfo;
        }
    }

    /// <summary>
    /// 设置欢迎昵称
    /// </summary>
    public void SetWelcomeNickName(string name)
    {
        // A null or empty name leaves the previous welcome text in place.
        if (!string.IsNullOrEmpty(name))
        {
            if (lblWelcomeMsg != null)
            {
                lblWelcomeMsg.text = name;
            }
        }
    }

    /// <summary>
    /// 直接进入游戏服务器列表
    /// </summary>
    public void OnBtnServerListClicked(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039, 0);

        // When canClickServerList is false, only the click sound plays. GotoWnd's result is cast
        // to ServerSelectWndComponent, and Init then repopulates the interval, role and last-login
        // views.
        if (this.canClickServerList == true)
        {
            LoginWnd loginWndMediator = Facade.Instance.RetrieveMediator(LoginWnd.NAME) as LoginWnd;
            if (null != loginWndMediator)
            {
                ServerSelectWndComponent serverSelectWndComponent = loginWndMediator.GotoWnd(LoginWnd.ELoginWnds.ELW_SERVER_SELECT) as ServerSelectWndComponent;
                serverSelectWndComponent.Init();
            }
        }
    }

    /// <summary>
    /// 进入游戏
    /// </summary>
    private void OnBtnEnterGameClicked(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039, 0);

        ServerListProxy proxy = Facade.Instance.RetrieveProxy(ServerListProxy.NAME) as ServerListProxy;
        LoginWnd loginWndMediator = Facade.Instance.RetrieveMediator(LoginWnd.NAME) as LoginWnd;
        // With canClickServerList false, the mediator is asked to enter the game with no check of
        // LoginWnd.selectedServer.
        if (this.canClickServerList)
        {
            DBServerData nowShowServer = proxy.GetServerInfo(LoginWnd.selectedServer);

            // A selection of -1, or an ID the proxy no longer has, shows a tip and opens the
            // server list instead. The null argument is fine because that handler ignores it.
            if (LoginWnd.selectedServer == -1 || nowShowServer == null)
            {
                Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("LoginUI0010"));
                OnBtnServerListClicked(null);
            }
            else
            {
                // The chosen server's switch of the daily charge (the login-pay gifts) holds for the game.
                Game.Instance().OpenDayCharge = nowShowServer.OpenDayCharge;
                // Servers under maintenance or not yet open only add a tip with their status text.
                // The enter-game request below is still sent.
                if (nowShowServer.ServerStatus == (int)ServerOption.EServerStatus.ESS_MAINTAIN || nowShowServer.ServerStatus == (int)ServerOption.EServerStatus.ESS_NOOPEN)
                {
                    Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, nowShowServer.statusDes);
                }
                if (loginWndMediator != null)
                {
                    loginWndMediator.EnterGameSendProtocol();
                }
            }
        }
        else
        {
            if (loginWndMediator != null)
            {
                loginWndMediator.EnterGameSendProtocol();
            }
        }
    }

    public void EnterGameSendProtocol()
    {
    }
}
