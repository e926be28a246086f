using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;

/// <summary>
/// The client's network: the lobby and game-server sockets (framed by NetMsgHead), the net
/// proxies and their observers by message id, keep-alive, the resend queue, and the HTTP requests.
/// Sockets are read on their own threads; every message and connection event is handed on in
/// Update, on the main thread, as a notification whose ID is the message id.
/// </summary>
public class NetManager : MonoBehaviour
{
    /// <summary>
    /// Seconds between two keep-alives once the game server has accepted the login.
    /// </summary>
    const float KEEP_ALIVE_INTERVAL = 30f;

    /// <summary>
    /// Real milliseconds a frame waits for the answer to a request or a connect that is still
    /// out. Frames may run in virtual time, so without it an answer would land in any later frame.
    /// </summary>
    const int REPLY_WAIT_MS = 500;

    const int CONNECT_TIMEOUT_MS = 5000;

    Dictionary<int, List<IObserver>> mObservers = new Dictionary<int, List<IObserver>>();

    /// <summary>
    /// The proxies registered here, so that ClearProxys can remove them.
    /// </summary>
    List<IProxy> mProxys = new List<IProxy>();

    Link mLobbyLink;
    Link mGSLink;

    /// <summary>
    /// Game-server frames that could not be sent; ReSendFailMsgQueue sends them after a login.
    /// </summary>
    List<byte[]> mFailMsgQueue = new List<byte[]>();

    /// <summary>
    /// The game server has accepted the login, so a dropped link is reconnected with a relogin.
    /// </summary>
    bool mGSLogined;
    bool mGSReconnect;

    AutoResetEvent mArrived = new AutoResetEvent(false);
    bool mAwaiting;

    public IPAddress GameServerIp { get; set; }

    public uint GameServerPort { get; set; }

    #region 代理与观察者
    /// <summary>
    /// Registers a fresh instance of every NetProxy subclass with the facade (each under its NAME).
    /// With registLoginProxys false the login proxies (server list, lobby) are left as they are.
    /// </summary>
    public void RegistNetProxys(bool registLoginProxys)
    {
        List<Type> types = new List<Type>();
        foreach (Type t in typeof(NetProxy).Assembly.GetTypes())
        {
            if (t.IsSubclassOf(typeof(NetProxy)) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
            {
                types.Add(t);
            }
        }
        types.Sort((a, b) => string.CompareOrdinal(a.Name, b.Name));
        for (int i = 0; i < types.Count; i++)
        {
            if (registLoginProxys || !IsLoginProxy(types[i]))
            {
                IProxy proxy = (IProxy)Activator.CreateInstance(types[i]);
                mProxys.Add(proxy);
                Facade.Instance.RegisterProxy(proxy);
            }
        }
    }

    /// <summary>
    /// Removes every net proxy but the login ones, with their observers, and registers fresh ones.
    /// </summary>
    public void ClearProxys()
    {
        Facade facade = Facade.Instance as Facade;
        for (int i = mProxys.Count - 1; i >= 0; i--)
        {
            if (!IsLoginProxy(mProxys[i].GetType()))
            {
                facade.RemoveProxy(mProxys[i].ProxyName);
                mProxys.RemoveAt(i);
            }
        }
        RegistNetProxys(false);
    }

    static bool IsLoginProxy(Type t)
    {
        return t == typeof(ServerListProxy) || t == typeof(GameLobbyProxy);
    }

    public void RegisterObserver(int msgId, IObserver observer)
    {
        List<IObserver> observers;
        if (!mObservers.TryGetValue(msgId, out observers))
        {
            observers = new List<IObserver>();
            mObservers[msgId] = observers;
        }
        observers.Add(observer);
    }

    public void RemoveObserver(int msgId, object notifyContext)
    {
        List<IObserver> observers;
        if (!mObservers.TryGetValue(msgId, out observers))
        {
            return;
        }
        observers.RemoveAll(o => o.CompareNotifyContext(notifyContext));
        if (observers.Count == 0)
        {
            mObservers.Remove(msgId);
        }
    }

    void Dispatch(int msgId, object body)
    {
        List<IObserver> observers;
        if (!mObservers.TryGetValue(msgId, out observers))
        {
            UnityEngine.Debug.LogWarning("NetManager: no proxy observes message " + msgId + " (0x" + msgId.ToString("X4") + ")");
            return;
        }
        INotification notification = new Notification(msgId, body, null);
        List<IObserver> copy = new List<IObserver>(observers);
        for (int i = 0; i < copy.Count; i++)
        {
            copy[i].NotifyObserver(notification);
        }
    }
    #endregion

    #region 大厅
    /// <summary>
    /// Sends a message to the lobby of the selected server, connecting first when needed.
    /// </summary>
    public void SendProtocolToLobby(MemoryStream msg, int msgId)
    {
        byte[] frame = NetMsgHead.Pack(msgId, (int)eMsgType.NETMSG_COMMON, 0, msg);
        if (mLobbyLink == null)
        {
            ServerListProxy serverList = Facade.Instance.RetrieveProxy(ServerListProxy.NAME) as ServerListProxy;
            DBServerData server = serverList != null ? serverList.GetServerInfo(LoginWnd.selectedServer) : null;
            if (server == null)
            {
                UnityEngine.Debug.LogError("NetManager: no lobby address for server " + LoginWnd.selectedServer);
                Facade.Instance.SendNotification(SGNotificationDefine.NTF_GAMELOBBY_NET_FAIL);
                return;
            }
            string host = !string.IsNullOrEmpty(server.HostAddresses) ? server.HostAddresses : server.IP;
            mLobbyLink = new Link(host, server.Port, mArrived);
        }
        mAwaiting = true;
        if (!mLobbyLink.connected)
        {
            mLobbyLink.pending.Add(frame);
        }
        else
        {
            mLobbyLink.Send(frame);
        }
    }

    public void CloseLobbyConnect()
    {
        if (mLobbyLink != null)
        {
            mLobbyLink.Close();
            mLobbyLink = null;
        }
    }

    /// <summary>
    /// Drops what the last lobby attempt left (unsent requests, unread replies) by closing its
    /// connection; the next request opens a new one.
    /// </summary>
    public void ResetLobbyMsgQuenue()
    {
        CloseLobbyConnect();
    }
    #endregion

    #region 游戏服务器
    public void ConnectToGameServer(string ip, uint port)
    {
        ConnectGS(ip, port, false);
    }

    void ConnectGS(string ip, uint port, bool reconnect)
    {
        if (mGSLink != null)
        {
            mGSLink.Close();
        }
        mGSReconnect = reconnect;
        mGSLink = new Link(ip, (int)port, mArrived);
        mAwaiting = true;
    }

    /// <summary>
    /// Sends a message to the game server; while the link is down it waits in the resend queue.
    /// connType is the message type of the head.
    /// </summary>
    public void SendProtocolToGS(MemoryStream msg, int msgId, int connType = 4)
    {
        byte[] frame = NetMsgHead.Pack(msgId, connType, 0, msg);
        if (mGSLink != null && mGSLink.connected && mGSLink.Send(frame))
        {
            mAwaiting = true;
            return;
        }
        mFailMsgQueue.Add(frame);
    }

    /// <summary>
    /// The same, for callers that hold the id as a uint.
    /// </summary>
    public void SendProtocolToGS(MemoryStream msg, uint msgId, int connType = 4)
    {
        SendProtocolToGS(msg, (int)msgId, connType);
    }

    public void ReSendFailMsgQueue()
    {
        if (mGSLink == null || !mGSLink.connected)
        {
            return;
        }
        List<byte[]> frames = new List<byte[]>(mFailMsgQueue);
        mFailMsgQueue.Clear();
        for (int i = 0; i < frames.Count; i++)
        {
            if (!mGSLink.Send(frames[i]))
            {
                mFailMsgQueue.AddRange(frames.GetRange(i, frames.Count - i));
                return;
            }
            mAwaiting = true;
        }
    }

    /// <summary>
    /// The game server accepted the login: keep-alives go out every KEEP_ALIVE_INTERVAL seconds.
    /// </summary>
    public void StartKeepAlive()
    {
        mGSLogined = true;
        GameServerProxy gs = Facade.Instance.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
        if (gs != null)
        {
            gs.canSendAlive = true;
        }
        CancelInvoke("KeepAlive");
        InvokeRepeating("KeepAlive", KEEP_ALIVE_INTERVAL, KEEP_ALIVE_INTERVAL);
    }

    void KeepAlive()
    {
        GameServerProxy gs = Facade.Instance.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
        if (gs != null && gs.canSendAlive && mGSLink != null && mGSLink.connected)
        {
            gs.SendKeepAlive();
        }
    }

    void StopKeepAlive()
    {
        CancelInvoke("KeepAlive");
        GameServerProxy gs = Facade.Instance.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
        if (gs != null)
        {
            gs.canSendAlive = false;
        }
    }

    /// <summary>
    /// Closes both connections, stops keep-alive and drops every queued message.
    /// </summary>
    public void Reset()
    {
        StopKeepAlive();
        CloseLobbyConnect();
        if (mGSLink != null)
        {
            mGSLink.Close();
            mGSLink = null;
        }
        mFailMsgQueue.Clear();
        mGSLogined = false;
        mGSReconnect = false;
        mAwaiting = false;
    }
    #endregion

    #region 收消息
    void Update()
    {
        if (mAwaiting)
        {
            WaitForArrival();
            mAwaiting = false;
        }
        Drain(mLobbyLink, true);
        Drain(mGSLink, false);
    }

    void WaitForArrival()
    {
        Stopwatch watch = Stopwatch.StartNew();
        while ((mLobbyLink == null || mLobbyLink.inbox.IsEmpty) && (mGSLink == null || mGSLink.inbox.IsEmpty))
        {
            int left = REPLY_WAIT_MS - (int)watch.ElapsedMilliseconds;
            if (left <= 0 || (mLobbyLink == null && mGSLink == null))
            {
                return;
            }
            mArrived.WaitOne(left);
        }
    }

    /// <summary>
    /// Hands on what link received, until a handler closes or replaces it.
    /// </summary>
    void Drain(Link link, bool lobby)
    {
        object item;
        while (link != null && link == (lobby ? mLobbyLink : mGSLink) && link.inbox.TryDequeue(out item))
        {
            NetEventData data = item as NetEventData;
            if (data != null)
            {
                Dispatch(data.head.uMsgID, data);
                if (!lobby)
                {
                    // A login init reply, once taken in, counts toward the login loading.
                    PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    if (player != null)
                    {
                        player.DealInitMSG(data.head.uMsgID);
                    }
                }
            }
            else if (lobby)
            {
                OnLobbyState(link, (LinkState)item);
            }
            else
            {
                OnGSState((LinkState)item);
            }
        }
    }

    void OnLobbyState(Link link, LinkState state)
    {
        if (state == LinkState.Connected)
        {
            link.connected = true;
            for (int i = 0; i < link.pending.Count; i++)
            {
                link.Send(link.pending[i]);
            }
            link.pending.Clear();
            mAwaiting = true;
            return;
        }
        UnityEngine.Debug.LogWarning("NetManager: lobby connection " + state);
        mLobbyLink = null;
        link.Close();
        Facade.Instance.SendNotification(SGNotificationDefine.NTF_GAMELOBBY_NET_FAIL);
    }

    void OnGSState(LinkState state)
    {
        GameServerProxy gs = Facade.Instance.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
        if (state == LinkState.Connected)
        {
            mGSLink.connected = true;
            if (mGSReconnect)
            {
                gs.SendReqRelogindGame();
            }
            else
            {
                gs.SendReqLoginGame();
            }
            return;
        }
        UnityEngine.Debug.LogWarning("NetManager: game server connection " + state);
        mGSLink.Close();
        mGSLink = null;
        StopKeepAlive();
        if (state == LinkState.Closed && mGSLogined && GameServerIp != null)
        {
            mGSLogined = false;
            ConnectGS(GameServerIp.ToString(), GameServerPort, true);
            return;
        }
        mGSReconnect = false;
        Facade.Instance.SendNotification(SGNotificationDefine.NTF_GAMEWORLD_NET_FAIL);
    }

    void OnDestroy()
    {
        CloseLobbyConnect();
        if (mGSLink != null)
        {
            mGSLink.Close();
            mGSLink = null;
        }
    }
    #endregion

    #region HTTP
    public void ReqServerListFromHTTP(string url)
    {
        StartCoroutine(HttpRequest(url, null, (int)ServerListProxy.CmdID.AckServerListSuccess, (int)ServerListProxy.CmdID.AckServerListFail));
    }

    /// <summary>
    /// GET url; the text goes to the observers of okId, the error to those of failId (0: none).
    /// </summary>
    public void ReqHttpURL(string url, int okId, int failId)
    {
        StartCoroutine(HttpRequest(url, null, okId, failId));
    }

    /// <summary>
    /// POST postData (form-encoded) to url; the answer goes on as in ReqHttpURL.
    /// </summary>
    public void ReqPostHttpURL(string url, byte[] postData, int okId = 0, int failId = 0)
    {
        StartCoroutine(HttpRequest(url, postData ?? new byte[0], okId, failId));
    }

    IEnumerator HttpRequest(string url, byte[] postData, int okId, int failId)
    {
        WWW www = postData != null ? new WWW(url, postData) : new WWW(url);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            if (okId != 0)
            {
                Dispatch(okId, www.text);
            }
        }
        else
        {
            UnityEngine.Debug.LogWarning("NetManager: " + url + " failed: " + www.error);
            if (failId != 0)
            {
                Dispatch(failId, www.error);
            }
        }
    }
    #endregion

    public string Buff2HexText(byte[] buf)
    {
        return buf == null ? string.Empty : BitConverter.ToString(buf).Replace('-', ' ');
    }

    enum LinkState
    {
        Connected,
        ConnectFailed,
        Closed,
    }

    /// <summary>
    /// One TCP connection. A worker thread connects and reads whole frames into inbox; the main
    /// thread writes. Nothing more is posted once the main thread has closed it.
    /// </summary>
    class Link
    {
        public readonly ConcurrentQueue<object> inbox = new ConcurrentQueue<object>();
        public readonly List<byte[]> pending = new List<byte[]>();
        public bool connected;

        readonly TcpClient client = new TcpClient();
        readonly AutoResetEvent arrived;
        volatile bool closed;

        public Link(string host, int port, AutoResetEvent arrived)
        {
            this.arrived = arrived;
            Thread thread = new Thread(() => Run(host, port));
            thread.IsBackground = true;
            thread.Start();
        }

        void Run(string host, int port)
        {
            try
            {
                if (!client.ConnectAsync(host, port).Wait(CONNECT_TIMEOUT_MS))
                {
                    throw new TimeoutException();
                }
                client.NoDelay = true;
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogWarning("NetManager: connect " + host + ":" + port + " failed: " + e.GetBaseException().Message);
                Post(LinkState.ConnectFailed);
                return;
            }
            Post(LinkState.Connected);
            try
            {
                NetworkStream stream = client.GetStream();
                byte[] headBuf = new byte[NetMsgHead.SIZE];
                while (true)
                {
                    stream.ReadExactly(headBuf, 0, NetMsgHead.SIZE);
                    NetEventData data = new NetEventData();
                    data.head = NetMsgHead.Read(headBuf, 0);
                    data.buf = new byte[data.head.uMsgLen];
                    stream.ReadExactly(data.buf, 0, data.buf.Length);
                    data.len = data.buf.Length;
                    Post(data);
                }
            }
            catch (Exception)
            {
                Post(LinkState.Closed);
            }
        }

        void Post(object item)
        {
            if (!closed)
            {
                inbox.Enqueue(item);
                arrived.Set();
            }
        }

        public bool Send(byte[] frame)
        {
            try
            {
                client.GetStream().Write(frame, 0, frame.Length);
                return true;
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogWarning("NetManager: send failed: " + e.GetBaseException().Message);
                return false;
            }
        }

        public void Close()
        {
            closed = true;
            client.Close();
        }
    }
}
