/*
 * Drives the login screen: it switches between the login, account and server-select panels,
 * requests the server list and login notice, checks and downloads resource updates, then logs into
 * the lobby, follows its reply to the game server and starts the main scene. Control moves through
 * notifications: HandleNotification routes each ID to a handler, and most handlers either send the
 * next request or call EnterGameSendProtocol again. A lobby login arms a 30-second timer checked
 * in Update; a successful lobby reply clears it, and TipsLoginGameFail both clears it and offers a
 * retry. selectedServer is static and is shared by the welcome text, both lobby requests and
 * SaveServerId.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using System.Net;

public class LoginWnd : BaseWnd
{
    // ui elements
    public LoginWndComponent loginComp;
    public ServerSelectWndComponent serverSelectComp;
    public AccountWndComponent accountWndComp;
    public GameObject loginConnect;
    public GameObject tipsWnd;
    public ResUpdateWndComponent resUpdateComp;

    public static string NAME = "LoginWnd";

    public enum ELoginWnds
    {
        ELW_LOGIN,
        ELW_ACCOUNT,
        ELW_SERVER_SELECT,
    }

    /// <summary>
    /// Static, so the chosen server outlives closing and reopening the window; -1 means none
    /// chosen, and SaveServerId then writes nothing.
    /// </summary>
    public static int selectedServer = -1;
    /// <summary>
    /// PlayerPrefs key under which SaveServerId stores selectedServer.
    /// </summary>
    public static string serverSaveKey = "lastLoginServerId";

    /// <summary>
    /// Set by GotoWnd to the panel it last activated.
    /// </summary>
    public ELoginWnds currentLoginWnd;

    /// <summary>
    /// Seconds Update waits after a lobby login request before treating it as failed.
    /// </summary>
    private const float LOGIN_TOTAL_TIME_DOWN = 30;

    private GameLobbyProxy mLobbyProxy;
    /// <summary>
    /// Looked up from the facade on first access and cached; a null result is not cached, so the
    /// lookup repeats on the next access.
    /// </summary>
    protected GameLobbyProxy LobbyProxy
    {
        get
        {
            if (mLobbyProxy == null)
            {
                mLobbyProxy = Facade.RetrieveProxy(GameLobbyProxy.NAME) as GameLobbyProxy;
            }
            return mLobbyProxy;
        }
    }

    #region List listenings
    /// <summary>
    /// Only these IDs reach HandleNotification.
    /// </summary>
    List<int> mListNotification = new List<int> { SGNotificationDefine.NTF_LOGIN_UPDATE_RESOUCE, 
                                                    SGNotificationDefine.NTF_LOGIN_UPDATE_FINISH,
                                                    SGNotificationDefine.NTF_Ack_RegisterAccount,
                                                    SGNotificationDefine.NTF_GAMELOBBY_Ack_LoginLobby,
                                                    SGNotificationDefine.NTF_GAMELOBBY_NET_FAIL,
                                                    SGNotificationDefine.NTF_GAMEWORLD_NET_FAIL,
                                                    SGNotificationDefine.NTF_Ack_LoginGame,
                                                    SGNotificationDefine.NTF_Ack_CreateRole,
                                                    SGNotificationDefine.NTF_Ack_ServerList,
                                                    SGNotificationDefine.NTF_RES_RESOLVE_FAILED,
                                                    SGNotificationDefine.A_SDKSwitchAccount,
                                                    SGNotificationDefine.A_SDKLogout, 
                                                    SGNotificationDefine.A_LoginNotice,
                                                    SGNotificationDefine.A_ENTERGAME,
                                                    SGNotificationDefine.A_SDKLogin,
                                                    SGNotificationDefine.NTF_SET_LOADING_PROCENT,
                                                    SGNotificationDefine.NTF_LOGIN_UPDATE_OK,
                                                    SGNotificationDefine.NTF_LOGIN_UPDATE_FAIL,
                                                    SGNotificationDefine.NTF_LOGIN_UPDATE_CANCEL};

    /// <summary>
    /// Returns the same list instance on every call.
    /// </summary>
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    #endregion

    #region Initialize UI
    // ui init function.
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // AddReference must run before DisableAllComponent, which dereferences the component
        // fields it fills in.
        AddReference();
        DisableAllComponent();
        Game.GetAudioManager().PlayBackgroundMusic(103);
        ReqLoginNoticeInfo();
        // && binds tighter than ||, so the SDK is initialised once the splash has finished, or
        // right away on any platform other than iPhone and Android.
        if (Game.GetSDKProxy().showSplashFinsh || Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
        {
            Game.GetSDKProxy().Init();
        }
    }

    /// <summary>
    /// True while a lobby login request is outstanding; loginCurTime counts the seconds since it
    /// was sent.
    /// </summary>
    private bool loginTimeDown = false;
    private float loginCurTime = 0.0f;

    public override void Update()
    {
        base.Update();
        if (loginTimeDown)
        {
            loginCurTime += Time.deltaTime;
            if (loginCurTime >= LOGIN_TOTAL_TIME_DOWN)
            {
                TipsLoginGameFail();
            }
        }
    }

    /// <summary>
    /// Writes the localized text for key into the first UILabel found under loginConnect, and does
    /// nothing if there is none.
    /// </summary>
    private void SetLoginConnectLabel(string key)
    {
        UILabel connectLabel = loginConnect.GetComponentInChildren<UILabel>();
        if (connectLabel != null)
        {
            connectLabel.text = Game.GetLanguageByKey(key);
        }
    }

    void ReqServerList()
    {
        // The reply arrives as NTF_Ack_ServerList and is handled by GetServerListBack; a lobby
        // network failure offers to call this again.
        loginComp.gameObject.SetActive(false);
        loginConnect.SetActive(true);
        SetLoginConnectLabel("LoginUI0040");
        ServerListProxy serverListProxy = (ServerListProxy)Facade.RetrieveProxy(ServerListProxy.NAME);
        if (serverListProxy != null)
        {
            serverListProxy.ReqServerList();
        }
    }

    void ReqLoginNoticeInfo()
    {
        // Unlike ReqServerList, this leaves the panels untouched and does nothing when
        // ServerListProxy is not registered.
        ServerListProxy serverListProxy = (ServerListProxy)Facade.RetrieveProxy(ServerListProxy.NAME);
        if (serverListProxy != null)
        {
            serverListProxy.ReqLoginNotice();
        }
    }

    //获取服务器列表
    public void GetServerListBack()
    {
        // The proxy's latest server, when it has one, replaces selectedServer; otherwise the
        // earlier value, initially -1, is kept and shown in the welcome text.
        ServerListProxy serverListProxy = (ServerListProxy)Facade.RetrieveProxy(ServerListProxy.NAME);
        DBServerData lastLoginServerData = serverListProxy.GetLastestServer();
        if (lastLoginServerData != null)
        {
            selectedServer = lastLoginServerData.ServerID;
        }
        LoginWndComponent loginComp = (LoginWndComponent)GotoWnd(ELoginWnds.ELW_LOGIN);
        loginComp.SetWelcomeInfo(selectedServer);
        // Falls back to the SDK user ID when no nickname is set.
        if (string.IsNullOrEmpty(Game.GetSDKProxy().nickName))
        {
            loginComp.SetWelcomeNickName(Game.GetSDKProxy().userID);
        }
        else
        {
            loginComp.SetWelcomeNickName(Game.GetSDKProxy().nickName);
        }
        loginComp.gameObject.SetActive(true);
        // The switch button is only turned on here; EnterGameSendProtocol turns it off again once
        // the update check has run.
        if (SDKProxy.GetSDKChannel().EndsWith("jp")
            || SDKProxy.GetSDKChannel().StartsWith("antxyyb"))
        {
            loginComp.goSwithBtn.gameObject.SetActive(true);
        }
        loginComp.canClickServerList = true;
        // Hides the connecting indicator that ReqServerList turned on.
        loginConnect.SetActive(false);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    // bind the reference of ui's components(ngui)
    void AddReference()
    {
        // Each lookup runs only while its field is still unset, so references assigned in the
        // inspector are kept. BGChange is called only when loginComp had to be found this way.
        // Child names such as "SeverSelectWnd" must match the hierarchy exactly.
        if (null == loginComp)
        {
            loginComp = WndRootGameobject.transform.Find("LoginWnd").GetComponent<LoginWndComponent>();
            loginComp.BGChange();
        }

        if (null == accountWndComp)
        {
            accountWndComp = WndRootGameobject.transform.Find("AccountWnd").GetComponent<AccountWndComponent>();
        }

        if (null == serverSelectComp)
        {
            serverSelectComp = WndRootGameobject.transform.Find("SeverSelectWnd").GetComponent<ServerSelectWndComponent>();
        }

        if (null == loginConnect)
        {
            loginConnect = WndRootGameobject.transform.Find("loginConnect").gameObject;
        }

        if (null == tipsWnd)
        {
            tipsWnd = WndRootGameobject.transform.Find("TipsWnd").gameObject;
        }

        if (null == resUpdateComp)
        {
            resUpdateComp = WndRootGameobject.transform.Find("ResUpdateWnd").GetComponent<ResUpdateWndComponent>();
        }
    }

    //保存服务器
    public void SaveServerId()
    {
        // PlayerPrefs.Save writes the value to disk immediately instead of waiting for the
        // application to quit.
        if (selectedServer != -1)
        {
            PlayerPrefs.SetInt(serverSaveKey, selectedServer);
            PlayerPrefs.Save();
        }
    }
    #endregion

    #region Wnd Stuff
    /// <summary>
    /// Hides the three panels and the resource update panel; loginConnect and tipsWnd keep their
    /// current state.
    /// </summary>
    void DisableAllComponent()
    {
        loginComp.gameObject.SetActive(false);
        accountWndComp.gameObject.SetActive(false);
        serverSelectComp.gameObject.SetActive(false);
        resUpdateComp.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides every panel, then activates and returns the one for nextWnd and records it in
    /// currentLoginWnd. Callers cast the result to the concrete component, as GetServerListBack
    /// does for ELW_LOGIN.
    /// </summary>
    public MonoBehaviour GotoWnd(ELoginWnds nextWnd)
    {
        MonoBehaviour monoBehaviourResult = null;
        DisableAllComponent();
        switch (nextWnd)
        {
            case ELoginWnds.ELW_LOGIN:
                monoBehaviourResult = loginComp;
                break;
            case ELoginWnds.ELW_ACCOUNT:
                monoBehaviourResult = accountWndComp;
                break;
            case ELoginWnds.ELW_SERVER_SELECT:
                monoBehaviourResult = serverSelectComp;
                break;
            default:
                break;
        }
        currentLoginWnd = nextWnd;
        monoBehaviourResult.gameObject.SetActive(true);
        return monoBehaviourResult;
    }
    #endregion

    #region Handle Event
    /// <summary>
    /// Returns true only when login may go on: on success, or when another device's session was
    /// displaced. Every other code returns false; most show the retry tip, and some also post
    /// NTF_RES_RESOLVE_FAILED, which this window handles through HandleNetConnectFail.
    /// </summary>
    private bool LoginLobbyError(LobbyError error)
    {
        if (error != LobbyError.ERROR_LOGIN_RESID_SUCCESS)
        {
            switch (error)
            {
                case LobbyError.ERROR_LOGIN_RESID_SUCCESS_KICKOTHER:
                    Debug.Log("Kicked another device login!");
                    return true;
                // An unknown user is registered with the SDK credentials and an empty invite code;
                // a successful register reply then sends the lobby login again.
                case LobbyError.ERROR_LOGIN_RESID_USER_NOTEXIST:
                    SendRegistAccountLobby(Game.GetSDKProxy().userID, Game.GetSDKProxy().password, "");
                    return false;
                case LobbyError.ERROR_LOGIN_RESID_PWD_ERROR:
                    TipsLoginGameFail();
                    SendNotification(SGNotificationDefine.NTF_RES_RESOLVE_FAILED, Game.GetLanguageByKey("LoginUI0002"));
                    return false;
                case LobbyError.ERROR_LOGIN_RESID_SYSTEM:
                    TipsLoginGameFail();
                    SendNotification(SGNotificationDefine.NTF_RES_RESOLVE_FAILED, Game.GetLanguageByKey("LoginUI0003"));
                    return false;
                case LobbyError.ERROR_LOGIN_RESID_GAME_SERVER_STOP:
                    TipsLoginGameFail();
                    return false;
                case LobbyError.ERROR_LOGIN_RESID_ACCOUT_FORBID:
                    TipsLoginGameFail();
                    SendNotification(SGNotificationDefine.NTF_RES_RESOLVE_FAILED, Game.GetLanguageByKey("LoginUI0006"));
                    return false;
                case LobbyError.ERROR_LOGIN_RESID_ACCOUT_BINDIP:
                    TipsLoginGameFail();
                    SendNotification(SGNotificationDefine.NTF_RES_RESOLVE_FAILED, Game.GetLanguageByKey("LoginUI0007"));
                    return false;
                // A login already in progress gets no tip, and the login timer keeps running.
                case LobbyError.ERROR_LOGIN_RESID_LOGINING:
                    return false;

                // Sends the game server proxy back to the lobby instead of showing a tip.
                case LobbyError.ERROR_LOGIN_RESID_MGSERTIPS:
					GameServerProxy gameSvrProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
					gameSvrProxy._backToLobby();
					return false;

                // Any code not listed above shows the retry tip.
                default:
                    if (error != LobbyError.ERROR_LOGIN_RESID_SUCCESS &&
                        error != LobbyError.ERROR_LOGIN_RESID_SUCCESS_KICKOTHER)
                    {
                        TipsLoginGameFail();
                    }
                    return false;
            }
        }
        return true;
    }

    private void HandleAckMsgLogin_Lobby(SanGuo.Protocol.NetEventData data)
    {
        Debug.Log("HandleAckMsgLoginLobby" + data.head.uMsgErrno);
        // Stops on any refusal; LoginLobbyError has already shown a tip or started registration.
        if (LoginLobbyError((LobbyError)data.head.uMsgErrno) == false)
        {
            return;
        }
        // Clears the login timeout so Update stops counting toward failure.
        loginTimeDown = false;
        loginCurTime = 0.0f;
        SanGuo.Protocol.NLAckMsgLoginLobby nLAckMsgLoginLobby =
        new SanGuo.Protocol.NLAckMsgLoginLobby();
        CommonFunc.ReadMSGByStream<SanGuo.Protocol.NLAckMsgLoginLobby>
            (nLAckMsgLoginLobby, data.buf);

        // The reply's user ID, key and session ID are stored in the game server proxy before the
        // game server connection starts.
        GameServerProxy gameSvrProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
        if (gameSvrProxy != null)
        {
            gameSvrProxy.UserID = nLAckMsgLoginLobby.userID;
            gameSvrProxy.UserKey = nLAckMsgLoginLobby.userKey;
            gameSvrProxy.SessionID = nLAckMsgLoginLobby.sessionID;
        }

        // The IPAddress(long) constructor takes the first octet from the lowest byte; for example,
        // 0x0100007F becomes 127.0.0.1.
        IPAddress gameIP = new IPAddress((long)nLAckMsgLoginLobby.gameServerIP);
        Debug.Log("Game server ip:" + nLAckMsgLoginLobby.gameServerIP + " -- " + gameIP.ToString());
        Debug.Log("Game server port:" + nLAckMsgLoginLobby.gameServerPort);
        Game.GetNetManager().GameServerIp = gameIP;
        Game.GetNetManager().GameServerPort = nLAckMsgLoginLobby.gameServerPort;
        Game.GetNetManager().ConnectToGameServer(gameIP.ToString(),
            nLAckMsgLoginLobby.gameServerPort);

        // The lobby connection is closed only after the game server connection has been started.
        Game.GetNetManager().CloseLobbyConnect();
    }

    //登录状态应答:注册登录
    private void HandleAckMsgRegisterAccount_Lobby(SanGuo.Protocol.NetEventData data)
    {
        Debug.Log("HandleAckMsgRegisterAccount_Lobby");
        // A system error shows a message and the retry tip, and any other non-success code shows
        // only the retry tip. Success, or displacing another session, logs in to selectedServer
        // with the same SDK credentials.
        if (data.head.uMsgErrno == (uint)LobbyError.ERROR_REGISTER_RESID_SYSTEM)
        {
            // show tips
            SendNotification(SGNotificationDefine.NTF_RES_RESOLVE_FAILED, Game.GetLanguageByKey("LoginUI0003"));
            TipsLoginGameFail();
            Debug.Log("系统出错");
            return;
        }
        if (data.head.uMsgErrno != (uint)LobbyError.ERROR_REGISTER_RESID_SUCCESS && 
            data.head.uMsgErrno != (uint)LobbyError.ERROR_REGISTER_RESID_SUCCESS_KICKOTHER)
        {
            Debug.LogError("Unhandled error, error code : " + data.head.uMsgErrno);
            TipsLoginGameFail();
            return;
        }
        SendLoginLobby((uint)selectedServer, Game.GetSDKProxy().userID, Game.GetSDKProxy().password);
    }

	private void FadeInSceneLoadingEnd()
	{
		Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
		Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
	}

	public void ShowGameLoadingBar()
	{
		// Marks player data as not yet loaded before the main scene window opens and the scene
		// changes.
		PlayerProxy.allInitDataLoaded = false;
		Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, true, EUILayer.MaxLayer);
		
		loginComp.gameLoadingBar.gameObject.SetActive(true);
		loginConnect.SetActive (false);

        UIPanel wndUIPanel = WndRootGameobject.GetComponent<UIPanel>();
        if (wndUIPanel != null)
        {
            // Sets this window to nine layer depths and re-sorts its child panels; this replaces
            // the depth of 1000 that HandleAckLoginGame sets just before calling here.
            wndUIPanel.depth = 9 * UIManager.ONE_LAYER_DEPTH;
            AllPanelReSortDepth sortDepth = WndRootGameobject.GetComponent<AllPanelReSortDepth>();
            if (sortDepth != null)
            {
                sortDepth.ReSortPanelDepth(wndUIPanel.depth);
            }
        }
        Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
	}

    private void HandleAckLoginGame(SanGuo.Protocol.NetEventData data)
    {
        Debug.Log("HandleAckLoginGame");
        if (data == null) { return; }
		PlayerProxy pProxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
        // An existing user goes straight to the loading bar; the depth set here is overwritten
        // inside ShowGameLoadingBar.
        if (data.head.uMsgErrno == (uint)GameError.ERROR_LOGINGAME_RESID_SUCCESS)
        {
			UIPanel panel = WndRootGameobject.GetComponent<UIPanel>();
			panel.depth = 1000;
			AllPanelReSortDepth sortDepth = WndRootGameobject.GetComponent<AllPanelReSortDepth>();
			if(sortDepth != null)
			{
				sortDepth.ReSortPanelDepth(panel.depth);
			}
			loginComp.gameObject.SetActive(false);
			ShowGameLoadingBar();
			pProxy.isNewUser = false;
        }
        // A first login requests role creation with the value 1 and the user ID as text; the
        // loading bar appears only after NTF_Ack_CreateRole reports success.
        if (data.head.uMsgErrno == (uint)GameError.ERROR_LOGINGAME_RESID_SUCCESS_FIRST)
        {
            Debug.Log("ERROR_LOGINGAME_RESID_SUCCESS_FIRST ");
            loginComp.gameObject.SetActive(false);

            TDGAMission.OnBegin(GuideWnd.GUIDE_STEP.NEW_USER.ToString());
            TDGAMission.OnCompleted(GuideWnd.GUIDE_STEP.NEW_USER.ToString());

            Game.GetSDKProxy().TJUserInfo_Registuser();

            GameServerProxy gameSvrProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
            if (gameSvrProxy != null)
            {
                gameSvrProxy.SendReqCreateRole((uint)(1), "" + gameSvrProxy.UserID);
            }
			pProxy.isNewUser = true;

            // On the Windows player, all PlayerPrefs are wiped for a new user; SaveServerId runs
            // afterwards, so the selected server is written back.
            if (Application.platform == RuntimePlatform.WindowsPlayer)
            {
                PlayerPrefs.DeleteAll();
            }
        }
        // Runs for every reply code, not only the two success codes.
        SaveServerId();
    }

    /// <summary>
    /// lobby login fail tips
    /// </summary>
    public void TipsLoginGameFail()
    {
        // Clearing the timer here stops Update from calling this again on every frame after a
        // timeout.
        loginTimeDown = false;
        loginCurTime = 0.0f;
        string tipString = string.Empty;
        // The message depends on whether the device has any network at all.
        if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            tipString = Game.GetLanguageByKey("LoginUI0045");
        }
        else
        {
            tipString = Game.GetLanguageByKey("LoginUI0044");
        }

        // No cancel callback is given, so the OK button is centred and is the only way out; it
        // retries the whole login through EnterGameSendProtocol.
        ShowCenterTips(tipString,
                (go) =>
                {
                    EnterGameSendProtocol();
                    tipsWnd.gameObject.SetActive(false);
                },
            null);
        // The lobby connection is closed on every path that reaches this method.
        Game.GetNetManager().CloseLobbyConnect();
    }

    public void EnterGameSendProtocol()
    {
        // Without both SDK credentials, no lobby login is attempted: with a third-party SDK the
        // SDK login starts instead, and otherwise nothing happens.
        if (!string.IsNullOrEmpty(Game.GetSDKProxy().userID)
            && !string.IsNullOrEmpty(Game.GetSDKProxy().password))
        {
            // With no network, the fail tip appears, and its OK button calls this method again.
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                TipsLoginGameFail();
            }
            else
            {
                // Once the update check has run, an empty updateDataInfoDic lets the lobby login
                // start; otherwise the pending updates are downloaded first.
                if (Game.GetResourceManager().hasCheckUpdate)
                {
                    if (loginComp.goSwithBtn != null)
                    {
                        loginComp.goSwithBtn.gameObject.SetActive(false);
                    }
                    if (Game.GetResourceManager().updateDataInfoDic.Count == 0)
                    {
                        // Arms the timeout that Update checks; a successful lobby reply or
                        // TipsLoginGameFail clears it.
                        loginTimeDown = true;
                        loginCurTime = 0.0f;
                        loginConnect.gameObject.SetActive(true);
                        SetLoginConnectLabel("LoginUI0043");
                        Game.GetNetManager().ResetLobbyMsgQuenue();
                        SendLoginLobby((uint)selectedServer, Game.GetSDKProxy().userID, Game.GetSDKProxy().password);
                        Game.GetSDKProxy().UserInfo_EnterGame();
                    }
                    else
                    {
                        // ReachableViaLocalAreaNetwork is Unity's Wi-Fi or cable state, so the
                        // update starts without asking.
                        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
                        {
                            loginComp.gameObject.SetActive(false);
                            resUpdateComp.gameObject.SetActive(true);
                            resUpdateComp.updateDescLabel.text = Game.GetLanguageByKey("LoginUI0047");
                            tipsWnd.gameObject.SetActive(false);
                            Game.GetResourceManager().StartUpdate();
                        }
                        else if (Game.GetResourceManager().totalSize < 3072 * 1024)
                        {
                            loginComp.gameObject.SetActive(false);
                            resUpdateComp.gameObject.SetActive(true);
                            resUpdateComp.updateDescLabel.text = Game.GetLanguageByKey("LoginUI0047");
                            tipsWnd.gameObject.SetActive(false);
                            Game.GetResourceManager().StartUpdate();
                        }
                        else
                        {
                            string tipString = Game.GetLanguageByKeyValue("LoginUI0050", Game.GetResourceManager().totalSize / 1024.0f);
                            ShowCenterTips(tipString,
                                    (go) =>
                                    {
                                        loginComp.gameObject.SetActive(false);
                                        resUpdateComp.gameObject.SetActive(true);
                                        resUpdateComp.updateDescLabel.text = Game.GetLanguageByKey("LoginUI0047");
                                        tipsWnd.gameObject.SetActive(false);
                                        Game.GetResourceManager().StartUpdate();
                                    },
                                    (go) =>
                                    {
                                        // Cancelling returns to the login panel with no update and
                                        // no login request.
                                        loginComp.gameObject.SetActive(true);
                                        resUpdateComp.gameObject.SetActive(false);
                                        tipsWnd.gameObject.SetActive(false);
                                    });
                        }
                    }
                }
                else
                {
                    // Before the check, the update panel is shown and CheckUpdate(true) starts.
                    // NTF_LOGIN_UPDATE_OK, NTF_LOGIN_UPDATE_CANCEL and the OK button after
                    // NTF_LOGIN_UPDATE_FAIL each call this method again.
                    loginComp.gameObject.SetActive(false);
                    resUpdateComp.gameObject.SetActive(true);
                    resUpdateComp.updateDescLabel.text = Game.GetLanguageByKey("LoginUI0046");
                    Game.GetResourceManager().CheckUpdate(true);
                }
            }
        }
        else
        {
            if (Game.GetSDKProxy().useThirdSDK)
            {
                Game.GetSDKProxy().Login();
            }
        }
    }

    private void HandleAckCreateRole(SanGuo.Protocol.NetEventData data)
    {
        // Any other reply code is ignored, and the login panel stays hidden.
        if (data.head.uMsgErrno == (uint)GameError.ERROR_CREATE_RESID_SUCCESS)
        {
            ShowGameLoadingBar();
            return;
        }
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        switch (notification.ID)
        {
            case SGNotificationDefine.NTF_Ack_CreateRole:
                SanGuo.Protocol.NetEventData msgRoleData = notification.Body as SanGuo.Protocol.NetEventData;
                if (msgRoleData != null) { HandleAckCreateRole(msgRoleData); }
                break;
            case SGNotificationDefine.NTF_GAMELOBBY_Ack_LoginLobby:     //通信系统登陆的
                HandleAckMsgLogin_Lobby(notification.Body as SanGuo.Protocol.NetEventData);
                break;
            case SGNotificationDefine.NTF_Ack_RegisterAccount:      //通信系统注册账号
                HandleAckMsgRegisterAccount_Lobby(notification.Body as SanGuo.Protocol.NetEventData);
                break;
            case SGNotificationDefine.NTF_GAMEWORLD_Ack_LoginWorld:     //通信系统登陆的                
                    break;
            case SGNotificationDefine.NTF_Ack_LoginGame:     //通信系统登陆的                
                    HandleAckLoginGame(notification.Body as SanGuo.Protocol.NetEventData);
                    break;
            case SGNotificationDefine.NTF_Ack_GETPALYERINFO:
                break;
            case SGNotificationDefine.NTF_Ack_ServerList:
                GetServerListBack();
                break;
            // A lobby network failure hides the connecting indicator and offers a retry whose OK
            // button requests the server list again, not the login.
            case SGNotificationDefine.NTF_GAMELOBBY_NET_FAIL:
                loginConnect.gameObject.SetActive(false);
                string tipString = string.Empty;
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    tipString = Game.GetLanguageByKey("LoginUI0042");
                }
                else
                {
                    tipString = Game.GetLanguageByKey("LoginUI0041");
                }

                ShowCenterTips(tipString,
                (go) =>
                {
                    ReqServerList();
                    tipsWnd.gameObject.SetActive(false);

                },
                null);
                break;
            case SGNotificationDefine.A_LoginNotice:
                // The notice window opens only once an SDK user ID is known.
                if(!string.IsNullOrEmpty(Game.GetSDKProxy().userID))
                {
                    Game.GetUIManager().OpenWnd(LoginNoticeWnd.NAME, false, false, null, EUILayer.MaxLayer);
                }
                break;
            //安保SDK通知
            case SGNotificationDefine.A_SDKLogin:
                // Without an initialised SDK, the account panel is shown in place of the SDK
                // login.
                if (Game.GetSDKProxy().sdkInit)
                {
                    Game.GetSDKProxy().Login();
                }
                else
                {
                    DisableAllComponent();
                    accountWndComp.gameObject.SetActive(true);
                }
                break;

            case SGNotificationDefine.A_ENTERGAME:
                loginComp.gameObject.SetActive(false);
                // ReqServerList hides the login panel as well; the notice window opens here only
                // if ServerListProxy reports the notice already loaded.
                ReqServerList();
                ServerListProxy serverListProxy = Facade.RetrieveProxy(ServerListProxy.NAME) as ServerListProxy;
                if(serverListProxy.loginNoticeLoaded)
                {
                    Game.GetUIManager().OpenWnd(LoginNoticeWnd.NAME, false, false, null, EUILayer.MaxLayer);
                }
                break;
            case SGNotificationDefine.A_SDKLogout:
                HandleSDKLogout();
                break;
            // Resolve failures and game-world network failures both end in the retry tip through
            // HandleNetConnectFail.
            case SGNotificationDefine.NTF_RES_RESOLVE_FAILED:
                HandleNetConnectFail();
                break;
            case SGNotificationDefine.NTF_GAMEWORLD_NET_FAIL:
                HandleNetConnectFail();
                break;
            case SGNotificationDefine.NTF_LOGIN_UPDATE_RESOUCE:
                // Progress applies only while the update panel is visible. Body must be a boxed
                // float, clamped to 0–1; for example, 0.456 sets the slider to 0.456 and the label
                // suffix to 45%, because the int cast truncates.
                if (resUpdateComp.gameObject.activeSelf)
                {
                    float procent = (float)notification.Body;
                    if (procent < 0)
                    {
                        procent = 0;
                    }
                    if (procent > 1)
                    {
                        procent = 1;
                    }
                    resUpdateComp.slider.value = procent;
                    int percent = (int)(procent * 100);
                    if (percent > 100)
                    {
                        percent = 100;
                    }
                    else if (percent < 0)
                    {
                        percent = 0;
                    }
                    resUpdateComp.updateDescLabel.text = Game.GetLanguageByKey("LoginUI0047") + percent.ToString() + "%";
                }
                break;
            case SGNotificationDefine.NTF_LOGIN_UPDATE_FINISH:
                // Shows the update panel with the finished text even if it was hidden.
                resUpdateComp.gameObject.SetActive(true);
                resUpdateComp.updateDescLabel.text = Game.GetLanguageByKey("LoginUI0051");
                resUpdateComp.ResUpdateFinish();
                break;
            case SGNotificationDefine.NTF_LOGIN_UPDATE_FAIL:
                // The failure tip has only an OK button, which returns to the login panel and
                // reruns the whole flow, including any pending update.
                string tipString2 = Game.GetLanguageByKey("LoginUI0048");
                ShowCenterTips(tipString2,
                (go) =>
                {
                    loginComp.gameObject.SetActive(true);
                    resUpdateComp.gameObject.SetActive(false);
                    EnterGameSendProtocol();
                },
                null);
                break;
            case SGNotificationDefine.NTF_LOGIN_UPDATE_OK:
                // A finished or a cancelled update both return to the login panel and rerun
                // EnterGameSendProtocol.
                loginComp.gameObject.SetActive(true);
                resUpdateComp.gameObject.SetActive(false);
                EnterGameSendProtocol();
                break;
            case SGNotificationDefine.NTF_LOGIN_UPDATE_CANCEL:
                loginComp.gameObject.SetActive(true);
                resUpdateComp.gameObject.SetActive(false);
                EnterGameSendProtocol();
                break;
            case SGNotificationDefine.NTF_SET_LOADING_PROCENT:
            {
                // Body must be a boxed int, and the bar shows the remainder: 30 sets it to 0.7,
                // and 100 empties it.
                int percent = (int)notification.Body;
                loginComp.gameLoadingBar.GetComponent<UIProgressBar>().value = (1 - (float)percent/100);
            }
                break;
        }
    }

    private void HandleNetConnectFail()
    {
        Debug.Log("-->HandleNetConnectFail");
        loginConnect.gameObject.SetActive(false);
        TipsLoginGameFail();
    }

    /// <summary>
    /// Reuses the single tipsWnd and replaces only the label text and button handlers; assigning
    /// onClick replaces any earlier handler. With no cancel callback, the cancel button is hidden
    /// and OK moves to x = 0; otherwise OK moves to x = 100 beside the visible cancel button.
    /// </summary>
    private void ShowCenterTips(string centerLabel,
        UIEventListener.VoidDelegate okCallBack,
        UIEventListener.VoidDelegate cancelCallBack = null)
    {
        tipsWnd.gameObject.SetActive(true);
        // Expects direct children named ContentLabel, ButtonOK and ButtonCancel under tipsWnd.
        UILabel centerLabelCon = tipsWnd.transform.FindChild("ContentLabel").GetComponent<UILabel>();
        if (centerLabelCon != null)
        {
            centerLabelCon.text = centerLabel;
        }
        UIButton okBtn = tipsWnd.transform.FindChild("ButtonOK").GetComponent<UIButton>();
        UIButton cancelBtn = tipsWnd.transform.FindChild("ButtonCancel").GetComponent<UIButton>();
        if (cancelBtn != null)
        {
            if (cancelCallBack == null)
            {
                if (okBtn != null)
                {
                    Vector3 okBtnPos = okBtn.transform.localPosition;
                    okBtn.transform.localPosition = new Vector3(0, okBtnPos.y, okBtnPos.z);
                }
                cancelBtn.gameObject.SetActive(false);
            }
            else
            {
                cancelBtn.gameObject.SetActive(true);
                if (okBtn != null)
                {
                    Vector3 okBtnPos = okBtn.transform.localPosition;
                    okBtn.transform.localPosition = new Vector3(100, okBtnPos.y, okBtnPos.z);
                }
                UIEventListener.Get(cancelBtn.gameObject).onClick = cancelCallBack;
            }
        }
        if (okBtn != null)
        {
            UIEventListener.Get(okBtn.gameObject).onClick = okCallBack;
        }
    }

    public void HandleSDKLogout()
    {
        // Saves PlayerPrefs and shows the text for LoginUI0009 as the welcome name; the panels and
        // selectedServer are left as they are.
        PlayerPrefs.Save();
        loginComp.SetWelcomeNickName(Game.GetLanguageByKey("LoginUI0009"));
    }
    #endregion

    #region Send Event
    /// <summary>
    /// The selectedServer parameter hides the static field. Both callers pass the field cast to
    /// uint, so -1 arrives as 4294967295. Nothing is sent when the lobby proxy is missing.
    /// </summary>
    public void SendLoginLobby(uint selectedServer, string userName, string password)
    {
        if (LobbyProxy != null)
        {
            LobbyProxy.SendReqLoginLobby(selectedServer, userName, password);
        }
    }

    //发送登陆和注册信息给登陆服务器
    public void SendRegistAccountLobby(string userName, string password, string inviteCode, string gusestAccout = "", string guestPwd = "")
    {
        // Nothing is sent when the lobby proxy is missing; the guest account and password default
        // to empty strings.
        if (LobbyProxy != null)
        {
            LobbyProxy.SendReqRegisterAccountLobby(userName, password, inviteCode, gusestAccout, guestPwd);
        }
    }
    #endregion
}
