/*
 * Manages the game-server session. It sends login, relogin, logout, keep-alive, role-creation and
 * reporting requests using the stored UserID, SessionID and UserKey, and reacts to login, relogin,
 * logout and keep-alive acks. Every incoming notification is first re-broadcast on the facade. A
 * successful login starts keep-alive and resends queued failed messages, while failures and
 * logouts go through BackToLobby, which fades in the loading screen and then runs _backToLobby to
 * tear down network and UI state. isLogoutAck records that the server already ended the session,
 * so teardown skips sending another logout.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;
using SanGuo.Protocol;
using System.Security.Cryptography;


public class GameServerProxy : NetProxy
{
    public static string NAME = "GameServerProxy";

    public uint UserID { get; set; }
    public uint SessionID { get; set; }
    public uint UserKey { get; set; }

    bool mCanSendAlive;
    public bool canSendAlive { get { return mCanSendAlive; } set { mCanSendAlive = value; } }

    public GameServerProxy() : base(NAME)
    {
        mListMSGInterests.Add((int)NET_ID_ACK.NtyMsgLoginGame);
        mListMSGInterests.Add((int)NET_ID_ACK.NetMsgReloginGame);
        mListMSGInterests.Add((int)NET_ID_ACK.NtyMsgLogoutGame);
        mListMSGInterests.Add((int)NET_ID_ACK.NetMsgKeepAlive);
        // Create-role acks are subscribed only so that HandleMSG's first line forwards them; no
        // branch below handles them.
        mListMSGInterests.Add(SGNotificationDefine.NTF_Ack_CreateRole);
    }

    #region 消息
    private List<int> mListMSGInterests = new List<int>();
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    bool isLogoutAck = false;
    public override void HandleMSG(CALNEREN.Interfaces.INotification notification)
    {
        // Every subscribed notification, failures included, is re-sent on the facade before this
        // proxy acts on it, so other listeners get the raw body.
        Facade.SendNotification(notification.ID, notification.Body);

        NetEventData eventData = notification.Body as NetEventData;

        if (notification.ID == (int)NET_ID_ACK.NtyMsgLoginGame && eventData != null)
        {
            // Codes 0 and 1 both count as a successful login: keep-alive starts and queued failed
            // messages are sent again. Code 2 (unknown error) sends the login request again with
            // the stored credentials; any other code is treated as the server ending the session.
            if (eventData.head.uMsgErrno == 0 || eventData.head.uMsgErrno == 1)
            {
                Game.GetNetManager().StartKeepAlive();
                Game.GetNetManager().ReSendFailMsgQueue();
            }
            else if (eventData.head.uMsgErrno == 2)//未知错误
            {
                SendReqLoginGame();
            }
            else
            {
                isLogoutAck = true;
                BackToLobby();
            }
        }

        if (notification.ID == (int)NET_ID_ACK.NetMsgReloginGame)
        {
            // eventData is not null-checked in this branch or the ones below, so their bodies must
            // be NetEventData.
            if (eventData.head.uMsgErrno == 0)
            {
                Game.GetNetManager().StartKeepAlive();
                Game.GetNetManager().ReSendFailMsgQueue();
            }
            else
            {
                UnityEngine.Debug.Log("AckReloginGame......");
                isLogoutAck = true;
                BackToLobby();
            }
        }

        if (notification.ID == (int)NET_ID_ACK.NtyMsgLogoutGame)
        {
            // Codes 5 and 6 also show the localized LoginUI0052 message; every logout notification
            // marks isLogoutAck and returns to the lobby.
            if (eventData.head.uMsgErrno == 5 || eventData.head.uMsgErrno == 6)
            {
                UnityEngine.Debug.Log("NET_ID_DEFINE.ID.NtyMsgLogoutGame ");
                Facade.SendNotification((int)GameCommon.event_id.UI_TOPMSGBOX_OPEN, Game.GetLanguageByKey("LoginUI0052"));
            }

            isLogoutAck = true;
            BackToLobby();
        }

        if (notification.ID == (int)NET_ID_ACK.NetMsgKeepAlive)
        {
            if (eventData.head.uMsgErrno == 0)
            {
                // A successful keep-alive ack carries the server time and current day, which
                // resync TimeManager.
                NGAckKeepAlive ackKeepAlive = new NGAckKeepAlive();
                CommonFunc.ReadMSGByStream<NGAckKeepAlive>(ackKeepAlive, eventData.buf);

                Game.GetTimeManager().UpdateServerTime(ackKeepAlive.nowTime);
                Game.GetTimeManager().UpdateNowDay((int)ackKeepAlive.nowToday);
            }
        }
    }

    /// <summary>
    /// Teardown run at the end of the loading fade-in, in this order: SDK logout; a logout request
    /// only if the server has not already ended the session; network reset and proxy cleanup;
    /// window cleanup; server time flagged as not initialized; a switch to the Lobby scene with
    /// LoginWnd open. SendLogoutGame runs before NetManager.Reset.
    /// </summary>
    public void _backToLobby()
    {
        Game.GetSDKProxy().TJUserInfo_Logout();
        Game.GetSDKProxy().Logout();
      

        if (!isLogoutAck)
        {
            SendLogoutGame();
        }
        
        Game.GetNetManager().Reset();
        Game.GetNetManager().ClearProxys();
        Game.GetUIManager().CloseAllWnd();
        Game.GetUIManager().ClearWnds();
        Game.GetUIManager().InitDBWnd();
        Game.GetTimeManager().initByServer = false;
        Game.GetUIManager().OpenTopWnds();
        Game.GetScenesManager().ChangeScene("Lobby");
        Game.GetUIManager().OpenWnd(LoginWnd.NAME);
    }

    public void BackToLobby()
    {
        // Teardown is deferred: _backToLobby is handed to TopLoadingWnd as the fade-in-end
        // callback rather than called here.
        SendNotification((int)GameCommon.event_id.UI_TOPLAYER_SCENE_FADEIN, new TopLoadingWnd.SceneLoadingFadeInEnd(_backToLobby));
    }
    #endregion

    #region 发送消息
    /// <summary>
    /// Pads with zeros to fixedLen; overlong or null input throws (GameLobbyProxy.StringToFixedBytes
    /// cuts overlong input instead).
    /// </summary>
    private byte[] StringToFixedBytes(string str, int fixedLen)
    {
        byte[] fixedBytes = new byte[fixedLen];
        byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(str);
        Buffer.BlockCopy(strBytes, 0, fixedBytes, 0, strBytes.Length);
        return fixedBytes;
    }

    #region req

    /// <summary>
    /// Carries only UserID; HandleMSG handles the matching NetMsgKeepAlive ack.
    /// </summary>
    public void SendKeepAlive()
    {
        NGReqKeepAlive ngReqKeepAlive = new NGReqKeepAlive();
        ngReqKeepAlive.userID = UserID;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqKeepAlive>(ngReqKeepAlive);
        Game.GetNetManager().SendProtocolToGS(stream, (int)NET_ID_REQ.NetMsgKeepAlive);
        stream = null;
        ngReqKeepAlive = null;
    }

    public void SendReqRelogindGame()
    {
        Debug.Log("SendReqRelogindGame...");
        TDGAAccount.SetAccount(UserID.ToString());
        // Same payload as SendReqLoginGame; only the request ID differs.
        NGReqLoginGame ngReqLoginGame = new NGReqLoginGame();
        ngReqLoginGame.userID = UserID;
        ngReqLoginGame.sessionID = SessionID;
        ngReqLoginGame.userKey = UserKey;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqLoginGame>(ngReqLoginGame);
        Game.GetNetManager().SendProtocolToGS(stream, (int)NET_ID_REQ.NetMsgReloginGame);
        stream = null;
        ngReqLoginGame = null;
    }

    //选择角色
    public void SendReqCreateRole(uint selectId,string nickName)
    {
        Debug.Log("SendReqCreateRole, Select char id:" + selectId);
        NGReqCreateRole ngReqCreateRole = new NGReqCreateRole();
        ngReqCreateRole.selectID = selectId;
        // nickName is encoded as UTF-8 into a 65-byte zero-padded field; a five-letter ASCII name
        // fills bytes 0–4 and leaves 60 zeros.
        ngReqCreateRole.nickName = StringToFixedBytes(nickName, 65);
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqCreateRole>(ngReqCreateRole);
        Game.GetNetManager().SendProtocolToGS(stream, (int)NET_ID_REQ.ReqCreateRole);
        stream = null;
        ngReqCreateRole = null;
    }

    public void SendReqLoginGame()
    {
        // Both login paths pass UserID as text to TDGAAccount.SetAccount before building the
        // request.
        TDGAAccount.SetAccount(UserID.ToString());
        Debug.Log("SendReqLoginGame...");
        NGReqLoginGame ngReqLoginGame = new NGReqLoginGame();
        ngReqLoginGame.userID = UserID;
        ngReqLoginGame.sessionID = SessionID;
        ngReqLoginGame.userKey = UserKey;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqLoginGame>(ngReqLoginGame);
        Game.GetNetManager().SendProtocolToGS(stream, (int)NET_ID_REQ.ReqMsgLoginGame); //use game server 's  GM_LOGIN_GAME交由GM_GATEWAY处理
        stream = null;
        ngReqLoginGame = null;
    }

    public void SendLogoutGame()
    {
        NGReqMsgLogoutGame ngReqLogoutGame = new NGReqMsgLogoutGame();
        ngReqLogoutGame.userID = UserID;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqMsgLogoutGame>(ngReqLogoutGame);
        Game.GetNetManager().SendProtocolToGS(stream, (int)NET_ID_REQ.ReqMsgLogoutGame); //use game server 's  GM_LOGOUT_GAME交由GM_GATEWAY处理
        stream = null;
        ngReqLogoutGame = null;
    }

    //记录教学步骤
    public void SendRecordGuidePoint(byte pointID)
    {
        NGReqReportGuildPoint ngReq = new NGReqReportGuildPoint();
        ngReq.pointid = pointID;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqReportGuildPoint>(ngReq);
        Game.GetNetManager().SendProtocolToGS(stream, (int)NET_ID_REQ.ReqMsgRecordGuildPoint); 
        stream = null;
        ngReq = null;
    }


    //发送终端信息
    public void SendRecordDeviceInfo()
    {
        NGReqReportDeviceInfo ngReq = new NGReqReportDeviceInfo();
        string strDevice = string.Format("{0}@{1}@{2}@{3}",
             SystemInfo.operatingSystem, SystemInfo.deviceName,
                        SystemInfo.deviceModel, SystemInfo.deviceUniqueIdentifier);
        // Produces channel, SDK user ID and login server ID separated by commas, followed by
        // OS@device name@model@unique identifier, all sent as one string in allInfo.
        string allDeviceInfo = string.Format("{0},{1},{2},{3}",SDKProxy.GetSDKChannel(),  Game.GetSDKProxy().userID, GameLobbyProxy.loginServerID,strDevice);
        ngReq.allInfo = allDeviceInfo;
        MemoryStream stream = CommonFunc.GetMSGStream<NGReqReportDeviceInfo>(ngReq);
        Game.GetNetManager().SendProtocolToGS(stream, (int)NET_ID_REQ.ReqMsgClientDeviceInfo);
        stream = null;
        ngReq = null;
    }


    #endregion

    #region ack


    #endregion

    #endregion
}
