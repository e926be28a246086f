/*
 * Fetches the server list, login notice and version-check file over HTTP, and loads the account's
 * per-server character records, then keeps the results for the login screen. Replies come back to
 * HandleMSG as the CmdID notifications. A successful server-list parse starts the record request,
 * and a successful record parse announces login success; a failure at either step sends
 * NoticeLoginFail. A loaded notice moves to the login scene, and version-check results go to the
 * SDK proxy's CheckUpdate. ParseServerListXMLData fills mServerDic and picks mLastServerData,
 * which GetServerInfo and GetLastestServer then expose.
 */
using System;
using System.Security;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

/// <summary>
/// 伺服器列表 代理
/// 1)伺服器列表
/// </summary>
/// 
public class ServerListProxy : NetProxy
{
    /// <summary>
    /// Paired success and fail IDs; request methods hand a pair to the net manager so the matching
    /// reply lands in HandleMSG.
    /// </summary>
    public enum CmdID
    {
        AckServerListSuccess = 4096,
        AckServerListFail = 4097,


        AckLoginNoticeSuccess = 4098,
        AckLoginNoticeFail = 4099,

        AckUserLoginServersSuccess = 4100,
        AckUserLoginServersFail = 4101,

        AckVersionCheckURLSuccess = 4102,
        AckVersionCheckURLFail = 4103,
    }
    public static string NAME = "ServerListProxy";

    public ServerListProxy() : base(NAME)
    {
        mServerDic = new Dictionary<int, DBServerData>();
        mUserServerDic = new Dictionary<int, DBServerUserData>();
        // -1 means no remembered server; ParseServerListXMLData compares against this value.
        lastLoginServerID = -1;
        // Returned by ListMSGInterests; it lists every CmdID value so each success and fail reply
        // reaches HandleMSG.
        mListMSGInterests = new List<int> { (int)CmdID.AckServerListSuccess, (int)CmdID.AckServerListFail,
            (int)CmdID.AckLoginNoticeSuccess, (int)CmdID.AckLoginNoticeFail,
            (int)CmdID.AckUserLoginServersSuccess, (int)CmdID.AckUserLoginServersFail,
            (int)CmdID.AckVersionCheckURLSuccess, (int)CmdID.AckVersionCheckURLFail };
    }

    /// <summary>
    /// Raw body of the last successful notice reply.
    /// </summary>
    public string loginNoticeStr;
    /// <summary>
    /// True only after a notice reply succeeds; a failed fetch sets it back to false.
    /// </summary>
    public bool loginNoticeLoaded;

    /// <summary>
    /// Loaded from PlayerPrefs just before each list parse, and reset to -1 when that server is not
    /// in the parsed list.
    /// </summary>
    public int lastLoginServerID;

    /// <summary>
    /// Keyed by ServerID and holds only rows whose SupportVersion matches the app version; for a
    /// duplicate ServerID the first row is kept.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, DBServerData> mServerDic;
    /// <summary>
    /// Keyed by serverID from the record JSON; rebuilt on every record reply, and the first record
    /// per server wins.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, DBServerUserData> mUserServerDic;

    /// <summary>
    /// Server to preselect, chosen in ParseServerListXMLData.
    /// </summary>
    private DBServerData mLastServerData;
    public class DBServerUserData
    {
        public int serverID;
        public int level;
        public int vipLevel;
        public string nickName;

        public DBServerUserData() 
        {}
        /// <summary>
        /// One-line text of all four fields for logging.
        /// </summary>
        public string ToString() 
        {
            return String.Format("serverID = {0}  level = {1} vipLevel = {2} nickName = {3}", serverID, level, vipLevel, nickName);
        }
    }

    private List<int> mListMSGInterests;

    public override IList<int> ListMSGInterests()
    {
        return this.mListMSGInterests;
    }

    public  override void HandleMSG(INotification notification)
    {
        base.HandleMSG(notification);

        if (notification.ID == (int)CmdID.AckServerListSuccess)
        {
            // Must run before parsing, because ParseServerListXMLData lets this saved ID override
            // its default pick.
            if(PlayerPrefs.HasKey(LoginWnd.serverSaveKey))  //读取最近登陆的服务器
            {
                lastLoginServerID = PlayerPrefs.GetInt(LoginWnd.serverSaveKey);
            }

            // A non-string body becomes null, which the parser rejects, so login fails.
            if (ParseServerListXMLData(notification.Body as string))
            {   
                // Login success is only announced after this second request's reply parses.
                ReadUserLoginServers(Game.GetSDKProxy().userID);
            }
            else
            {
                Facade.SendNotification((int)LoginProxy.CmdID.NoticeLoginFail);
            }
        }
        if (notification.ID == (int)CmdID.AckServerListFail)
        {
            Facade.SendNotification((int)LoginProxy.CmdID.NoticeLoginFail);
        }


        if (notification.ID == (int)CmdID.AckLoginNoticeSuccess)
        {
            loginNoticeStr = notification.Body as string;
            loginNoticeLoaded = true;
            // The scene change happens only on success; a failed notice just clears the loaded
            // flag.
            Facade.SendNotification((int)GameSceneProxy.CmdID.NoticeGotoLoginScene);
        }
        if (notification.ID == (int)CmdID.AckLoginNoticeFail)
        {
            loginNoticeLoaded = false;
        }
        if (notification.ID == (int)CmdID.AckUserLoginServersSuccess)
        {
            if (ParseUserLoginServerInfo(notification.Body as string))
            {
                Facade.SendNotification((int)LoginProxy.CmdID.NoticeLoginSuccess);
            }
            else
            {
                Facade.SendNotification((int)LoginProxy.CmdID.NoticeLoginFail);
            }

        }
        if (notification.ID == (int)CmdID.AckUserLoginServersFail)
        {
            Facade.SendNotification((int)LoginProxy.CmdID.NoticeLoginFail);
        }

        if (notification.ID == (int)CmdID.AckVersionCheckURLSuccess)
        {
            HandleVersionCheckURLSuccess(notification);
        }
        if (notification.ID == (int)CmdID.AckVersionCheckURLFail)
        {
            // With no version file, the SDK proxy gets the same call as a forced update.
            Game.GetSDKProxy().CheckUpdate(true);
        }

    }

    /// <summary>
    /// Walks the rows and acts on the first one whose version is a prefix of appVersion, then
    /// stops. For example, appVersion "1.2.3" matches a row with version "1.2". That row's update
    /// and force values choose whether to call CheckUpdate, and with which flag.
    /// </summary>
    private static void HandleVersionCheckURLSuccess(INotification notification)
    {
        SecurityElement doc = null;
        try
        {
            doc = CXmlRead.GetRootElementFromText(notification.Body as string);
        }
        catch (Exception ex) {  UnityEngine.Debug.Log("load xml fail " + ex.Message); return; }

        foreach (SecurityElement node in doc.Children)
        {
            if (node.Tag == "row")
            {
                string v = CommonFunc.XmlGetValue<string>(node, "version", string.Empty);
                string update = CommonFunc.XmlGetValue<string>(node,  "update", "false");
                string force = CommonFunc.XmlGetValue<string>(node, "force", "false");

                if (Game.Instance().appVersion.StartsWith(v))
                {
                    // Compared in lower case, so "True" or "TRUE" counts as true.
                    if (update.ToLower().StartsWith("true"))
                    {
                        if (force.ToLower().StartsWith("true"))
                        {
                            Game.GetSDKProxy().CheckUpdate(true);
                        }
                        else
                        {
                            Game.GetSDKProxy().CheckUpdate(false);
                        }
                    }
                    // The first matching row ends the search even when its update is false.
                    break;
                }
            }
        }
        doc = null;
    }

    public void ReqServerList()
    {
        string data = ClientConfig.instance.serListAddress;

        // The timestamp query makes the URL change every second.
        data += "?"+System.DateTime.Now.ToString("yyyyMMddhhmmss");

        Game.GetNetManager().ReqServerListFromHTTP(data);
    }

    public void ReqLoginNotice()
    {
        string data = ClientConfig.instance.loginNoticeURL;
        data += "?" + System.DateTime.Now.ToString("yyyyMMddhhmmss");
        Game.GetNetManager().ReqHttpURL(data, (int)CmdID.AckLoginNoticeSuccess, (int)CmdID.AckLoginNoticeFail);
    }

    public void ReqVersionCheck()
    {
        // With no URL configured, no request is sent and no Ack notification follows.
        if (!String.IsNullOrEmpty(ClientConfig.instance.versionCheckURL))
        {
            string data = ClientConfig.instance.versionCheckURL;
            data += "?" + System.DateTime.Now.ToString("yyyyMMddhhmmss");
            Debug.Log(data);
            Game.GetNetManager().ReqHttpURL(data, (int)CmdID.AckVersionCheckURLSuccess, (int)CmdID.AckVersionCheckURLFail);
        }
		
    }

    /// <summary>
    /// Posts one character record for a server. The reply IDs are 0 and 0, so no CmdID notification
    /// comes back here.
    /// </summary>
    public static void RecordUserLoginServers(int level, int vipLevel, int userID, string userName, int serverID)
    {
        string url = String.Format("{0}?m=gm&c=index&a=createUser", ClientConfig.instance.serverRecordURL);

        WWWForm form = new WWWForm();
        form.AddField("sid", serverID);
        form.AddField("uid", userID);
        form.AddField("lv", level);
        form.AddField("vipLv", vipLevel);
        form.AddField("name", userName);
        form.AddField("account", Game.GetSDKProxy().userID);

        Game.GetNetManager().ReqPostHttpURL(url, form.data, 0, 0);
    }

    /// <summary>
    /// Posts the SDK proxy's userID as the account; the reply arrives as AckUserLoginServersSuccess
    /// or Fail.
    /// </summary>
    public void ReadUserLoginServers(string account)
    {
        string url = ClientConfig.instance.serverRecordURL + "?m=gm&c=index&a=getList&time="+System.DateTime.Now.ToString("yyyyMMddhhmmss");

        WWWForm form = new WWWForm();
        form.AddField("account", Game.GetSDKProxy().userID);
        Game.GetNetManager().ReqPostHttpURL(url, form.data, (int)CmdID.AckUserLoginServersSuccess, (int)CmdID.AckUserLoginServersFail);
    }

    /// <summary>
    /// Returns null for an ID that is absent, including servers that were filtered out by version.
    /// </summary>
    public DBServerData GetServerInfo(int serverID) 
    {
        if (mServerDic.ContainsKey(serverID))
            return mServerDic[serverID];

        return null;
    }

    public DBServerData GetLastestServer() 
    {
        return mLastServerData;
    }

    /// <summary>
    /// Expects a JSON array of objects. Null items are skipped, and a missing key leaves that field
    /// at 0 or null. int.Parse or the Hashtable cast throw on malformed values. The method returns
    /// true whenever no exception escapes, even for an empty array.
    /// </summary>
    bool ParseUserLoginServerInfo(string jsonData)
    {
        mUserServerDic.Clear();
        ArrayList array = SanGuo.MiniJsonExtensions.arrayListFromJson(jsonData);
        foreach (object item in array)
        {
            if (item != null)
            {
                Hashtable hash = (Hashtable)item;
                DBServerUserData userServerData = new DBServerUserData();
                if(hash.ContainsKey("sid"))
                {
                    userServerData.serverID = int.Parse(hash["sid"].ToString());
                }
                if (hash.ContainsKey("name"))
                {
                    userServerData.nickName = hash["name"].ToString();
                }
                if (hash.ContainsKey("lv"))
                {
                    userServerData.level = int.Parse(hash["lv"].ToString());
                }
                if (hash.ContainsKey("vipLv"))
                {
                    userServerData.vipLevel = int.Parse(hash["vipLv"].ToString());
                }
                if (!mUserServerDic.ContainsKey(userServerData.serverID))
                    mUserServerDic.Add(userServerData.serverID, userServerData);
            }
        }
        return true;
    }

    bool ParseServerListXMLData(string doc)
    {
        // Null or empty input returns false without clearing mServerDic.
        if (!String.IsNullOrEmpty(doc))
        {
            mServerDic.Clear();
            SecurityElement root = null;
            try
            {
                root = CXmlRead.GetRootElementFromText(doc);
            }
            catch (Exception ex) { UnityEngine.Debug.Log("load xml fail " + ex.Message); return false; }

            foreach (SecurityElement node in root.Children)
            {
                if (node.Tag == "row")
                {
                    DBServerData serverData = new DBServerData();

                    int sortID = CommonFunc.XmlGetValue<int>(node, "CIndex", 0);
                    serverData.SortID = sortID;

                    serverData.ServerID = CommonFunc.XmlGetValue<int>(node, "ServerType", 0);
                    // A row without status counts as maintenance.
                    serverData.ServerStatus = CommonFunc.XmlGetValue<int>(node, "status", (int)ServerOption.EServerStatus.ESS_MAINTAIN);
                    serverData.ServerName = CommonFunc.XmlGetValue<string>(node, "text", string.Empty);
                    serverData.HostAddresses = CommonFunc.XmlGetValue<string>(node, "HostAddresses", string.Empty);
                    serverData.IP = CommonFunc.XmlGetValue<string>(node, "IP", string.Empty);
                    serverData.Port = CommonFunc.XmlGetValue<int>(node, "Port", 0);
                    serverData.statusDes = CommonFunc.XmlGetValue<string>(node, "des", string.Empty);
                    // Rows without Channel get "all".
                    serverData.ServerType = CommonFunc.XmlGetValue<string>(node, "Channel", "all"); ;
                    serverData.OpenDayCharge = CommonFunc.XmlGetValue<bool>(node, "OpenDayCharge", false);

                    // SupportVersion is a comma list of version prefixes. For example, "1.0,1.1"
                    // with appVersion "1.1.5" matches on "1.1". A row that matches no entry is
                    // dropped.
                    string v = CommonFunc.XmlGetValue<string>(node, "SupportVersion", string.Empty);
                    List<string> listV = new List<string>();
                    CommonFunc.StringSplitListValue(v, listV, ',');

                    for (int i = 0; i < listV.Count; i++)
                    {
                        if (Game.Instance().appVersion.StartsWith(listV[i]))
                        {
                            if(!mServerDic.ContainsKey(serverData.ServerID))
                                mServerDic.Add(serverData.ServerID, serverData);

                            // Set on every matching row, even one whose ServerID was already
                            // present, so after the loop this is the last matching row in file
                            // order.
                            mLastServerData = serverData;
                            break;
                        }
                    }
                }
            }

            // If that row is not recommended, the last recommended server met while enumerating
            // the dictionary replaces it. With none, the earlier choice, possibly null, stays.
            if (mLastServerData == null || mLastServerData.ServerStatus != (int)ServerOption.EServerStatus.ESS_RECOMMEND)
            {
                foreach (DBServerData data in mServerDic.Values)
                {
                    if (data.ServerStatus == (int)ServerOption.EServerStatus.ESS_RECOMMEND)
                    {
                        mLastServerData = data;
                    }
                }
            }

            root = null;
            // A remembered server still in the list takes precedence over both picks; otherwise it
            // is forgotten.
            if (lastLoginServerID != -1)
            {
                if (mServerDic.ContainsKey(lastLoginServerID))
                {
                    mLastServerData = mServerDic[lastLoginServerID];
                }
                else
                {
                    lastLoginServerID = -1;
                }
            }

            return true;
        }
        return false;
    }

}
