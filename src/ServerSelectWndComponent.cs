/*
 * Runs the server-select window. Init reads ServerListProxy, builds a wrap list of ten-server
 * intervals, fills the "last login" row, and shows either the player's roles or the servers of the
 * first interval. Clicking an interval destroys and rebuilds the grid with that interval's
 * ServerOption rows. Clicking a row or a role sets the shared LoginWnd.selectedServer and switches
 * the mediator back to the login window. ServerCount, roleData and isShowServerlist are shared
 * with the wrap-list callbacks, so Init must set them before those callbacks use them.
 */
using CALNEREN.Patterns;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class ServerSelectWndComponent : MonoBehaviour
{
    /// <summary>
    /// The registered proxy from the Facade replaces this instance in Init.
    /// </summary>
    private ServerListProxy proxy = new ServerListProxy();
    public GameObject goReturnButton;
    public UIGrid gridServerSet;
    private int ServerCount = 0;
    public GameObject serverOptionPrefab = null;
    private List<ServerListProxy.DBServerUserData> roleData = new List<ServerListProxy.DBServerUserData>();
    public UIScrollView scrollView_interval;
    public UIScrollView scrollView_role;
    public UIScrollView scrollView_server;
    public PUIWrapContent wrapList_interval;
    public PUIWrapContent wrapList_role;
    public GameObject allRoleBtn;
    public UILabel lastLogServer;
    public GameObject lastOption;
    public UILabel selectInterval;
    /// <summary>
    /// When true, filling wrap item 0 also clicks it, so the newest interval's servers are shown.
    /// </summary>
    private bool isShowServerlist = false;

	void Start () 
    {
        AddReference();
        AttachUICamera();
        SetShade();
        AddEventListener();
	}

    /// <summary>
    /// 初始化区服列表
    /// </summary>
    public void Init()
    {
        proxy = Facade.Instance.RetrieveProxy(ServerListProxy.NAME) as ServerListProxy;
        // This must be set before HandleIntervalList, which sizes the interval list from it.
        ServerCount = proxy.mServerDic.Count;
                    
        HandleIntervalList();

        // With no valid last-login server, the heading depends on whether any server is
        // recommended. Either way the row shows the proxy's latest server.
        if (proxy.lastLoginServerID == -1 || !proxy.mServerDic.ContainsKey(proxy.lastLoginServerID))
        {
            bool isRecommend = false;

            foreach (DBServerData data in proxy.mServerDic.Values)
            {
                if (data.ServerStatus == (int)ServerOption.EServerStatus.ESS_RECOMMEND)
                {
                    isRecommend = true;
                    lastLogServer.text = Game.GetLanguageByKey("LoginUserUI1000009");
                    lastOption.GetComponent<ServerOption>().Init(proxy.GetLastestServer());        
                    break;
                }
            }

            if (!isRecommend)
            {
                lastLogServer.text = Game.GetLanguageByKey("LoginUserUI1000006");
                lastOption.GetComponent<ServerOption>().Init(proxy.GetLastestServer());         
            }
        }
        else
        {
            lastLogServer.text = Game.GetLanguageByKey("LoginUserUI1000005");
            lastOption.GetComponent<ServerOption>().Init(proxy.mServerDic[proxy.lastLoginServerID]);
        }

        // roleData is copied from the proxy so the wrap callbacks can index it by position.
        roleData.Clear();

        foreach(ServerListProxy.DBServerUserData data in proxy.mUserServerDic.Values)
        {
            roleData.Add(data);
        }

        // Players with roles start on the role view. Otherwise the role items are reset and the
        // first interval is auto-selected.
        if (proxy.mUserServerDic.Count > 0)
        {
            isShowServerlist = false;
            OnClickAllRoleBtn(allRoleBtn);
        }
        else
        {
            isShowServerlist = true;
            StartCoroutine(UnAcktiveNoUseRoleOption());
        }
    }

    private void HandleIntervalList()
    {
        // This is the ceiling of ServerCount / 10, so 23 servers make 3 intervals and 30 servers
        // make 3.
        int totalNum = ServerCount / 10;
        if (ServerCount % 10 != 0)
        {
            totalNum += 1;
        }
        wrapList_interval.maxNum = totalNum;
        wrapList_interval.first = 0;
        wrapList_interval.updateItemCallback = initIntervalItemData;
        wrapList_interval.Reset(false);
        // Scrolling is enabled only when there are at least 7 intervals.
        scrollView_interval.enabled = wrapList_interval.maxNum >= 7;
    }

    private void initIntervalItemData(GameObject obj, int index)
    {
        GameObject intervalObj = PublicFunction.FindChildByNameInTager(obj, "ServerInterval");
        if (intervalObj != null)
        {
            // The order is reversed: with 3 intervals, wrap index 0 gets block 3 ("021-023") and
            // index 2 gets block 1, so the highest numbers come first.
            intervalObj.GetComponent<ServerIntervalOption>().InitInterval(ServerCount, wrapList_interval.maxNum - index);
            UIEventListener.Get(intervalObj).onClick = OnClickIntervalBtn;
        }
        if (isShowServerlist && index == 0)
        {
            OnClickIntervalBtn(intervalObj);
        }
    }

    private void OnClickIntervalBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0);

        obj.GetComponent<ServerIntervalOption>().ChangeState(true);
        ChangeIntervalClickState(obj);

        // endNum 20 gives the range 11 to 20. endNum 23 gives 23 - 3 + 1 = 21 to 23.
        int endindex = obj.GetComponent<ServerIntervalOption>().endNum;
        if (endindex != 0)
        {
            scrollView_role.gameObject.SetActive(false);
            gridServerSet.gameObject.SetActive(true);
            UISprite sprite = allRoleBtn.GetComponent<UISprite>();
            if (sprite != null)
            {
                sprite.spriteName = "SG2_UI_List1";
            }
            if (endindex % 10 == 0)
            {
                HandleServerList(endindex - 9, endindex);
            }
            else
            {
                HandleServerList(endindex - endindex % 10 + 1, endindex);
            }
        }
    }

    /// <summary>
    /// Deselects every interval item except obj. When obj is the all-roles button, every interval
    /// is deselected.
    /// </summary>
    private void ChangeIntervalClickState(GameObject obj)
    {
        for (int i = 0; i < wrapList_interval.transform.childCount; i++)
        {
            GameObject intervalObj = PublicFunction.FindChildByNameInTager(wrapList_interval.transform.GetChild(i).gameObject, "ServerInterval");
            if (intervalObj != null && intervalObj != obj)
            {
                intervalObj.GetComponent<ServerIntervalOption>().ChangeState(false);
            }
        }
    }

    private void HandleServerList(int sta, int end)
    {
        Dictionary<int, DBServerData> dic = proxy.mServerDic;
        // DestroyImmediate removes the old rows now. Unity's Destroy would wait until the end of
        // the frame, and Reposition below would still lay them out.
        foreach (Transform child in gridServerSet.GetChildList())
        {
            DestroyImmediate(child.gameObject);
        }
        List<DBServerData> tempList = new List<DBServerData>();
        foreach (DBServerData data in dic.Values)
        {
            // Matching uses SortID, not ServerID, and both range ends are inclusive.
            if (data.SortID >= sta && data.SortID <= end)
            {
                tempList.Add(data);
            }
        }
        // The rows are sorted in descending SortID order, so the highest number is at the top of
        // the grid.
        tempList.Sort(delegate(DBServerData info1, DBServerData info2)
        {
            if (info1.SortID < info2.SortID)
            {
                return 1;
            }
            else if (info1.SortID > info2.SortID)
            {
                return -1;
            }
            return 0;
        }
        );

        for (int i = 0; i < tempList.Count; i++)
        {
            AddServerItem(tempList[i].SortID, tempList[i].ServerID, tempList[i].ExistRole, (ServerOption.EServerStatus)tempList[i].ServerStatus, tempList[i].ServerName);

        }
        gridServerSet.Reposition();
    }

    string ZeroAdd(int num)
    {
        string returnStr = string.Empty;
        int bits_2 = num / 10;
        int bits_3 = num / 100;
        int bits = 1;
        if (bits_2 > 0)
        {
            bits += 1;
        }
        if (bits_3 > 0)
        {
            bits += 1;
        }
        switch (bits)
        {
            case 1:
                returnStr = "00" + num.ToString();
                break;
            case 2:
                returnStr = "0" + num.ToString();
                break;
            case 3:
                returnStr = num.ToString();
                break;
            default:
                break;
        }
        return returnStr;
    }

    private void HandleRoleList(bool isInit)
    {

        // On the first fill, existing items are moved off-screen to x = 5000 so that stale entries
        // are not visible.
        if (isInit)
        {
            Transform tem = wrapList_role.transform;
            for (int i = 0; i < tem.childCount; i++)
            {
                GameObject chiObj = tem.GetChild(i).gameObject;
                chiObj.transform.localPosition = new Vector3(5000f, 0f, 0f);
            }
        }
        PublicFunction.SetPUIWrapContent(wrapList_role, false, roleData.Count, 5, OnClickRoleBtn, initRoleItemData, 0f);
    }

    private void initRoleItemData(GameObject obj, int index)
    {
        GameObject roleOption = PublicFunction.FindChildByNameInTager(obj, "RoleOption");
        if (roleOption != null)
        {
            // Roles whose server is missing from mServerDic leave their item unfilled.
            if(proxy.mServerDic.ContainsKey(roleData[index].serverID))
                roleOption.GetComponent<RoleOption>().ShowRoleOption(roleData[index], proxy.mServerDic[roleData[index].serverID]);
        }
    }

    private void OnClickRoleBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0);

        // The choice is made a shared static so that the login window's enter button can read it.
        // The welcome name falls back to the SDK user ID when the nickname is empty.
        LoginWnd.selectedServer = obj.GetComponent<RoleOption>().serverid;
        LoginWnd loginWndMediator = Facade.Instance.RetrieveMediator(LoginWnd.NAME) as LoginWnd;
        if (null != loginWndMediator)
        {
            LoginWndComponent loginWndComponent = loginWndMediator.GotoWnd(LoginWnd.ELoginWnds.ELW_LOGIN) as LoginWndComponent;
            loginWndComponent.SetWelcomeInfo(LoginWnd.selectedServer);
            if (string.IsNullOrEmpty(Game.GetSDKProxy().nickName))
                loginWndComponent.SetWelcomeNickName(Game.GetSDKProxy().userID);
            else
                loginWndComponent.SetWelcomeNickName(Game.GetSDKProxy().nickName);
        }
    }

    private void OnClickAllRoleBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0);

        // The grid is hidden and the role view is shown. The button is highlighted and all
        // intervals are deselected.
        gridServerSet.gameObject.SetActive(false);
        scrollView_role.gameObject.SetActive(true);
        UISprite sprite = obj.GetComponent<UISprite>();
        if (sprite != null)
        {
            sprite.spriteName = "SG2_UI_List2";
        }
        ChangeIntervalClickState(obj);
        HandleRoleList(false);
    }

    /// <summary>
    /// The role view is activated just long enough to reset its items. After 0.2 seconds it is
    /// hidden again, so the server grid stays in front.
    /// </summary>
    IEnumerator UnAcktiveNoUseRoleOption()
    {
        scrollView_role.gameObject.SetActive(true);
        HandleRoleList(true);
        yield return new WaitForSeconds(0.2f);
        scrollView_role.gameObject.SetActive(false);       
    }

    

    #region 私有方法
    /// <summary>
    ///  载入相关引用
    /// </summary>
    private void AddReference()
    {

    }

    private void AttachUICamera()
    {
        SetUICameraForAnchor("Anchor-Center");
        SetUICameraForAnchor("Anchor-Right");
    }

    private void AddEventListener()
    {
        #region 返回按钮

        if (null != this.goReturnButton)
        {
            // The return button and shade use "+=" while lastOption uses "=". allRoleBtn and
            // lastOption are not null-checked.
            UIEventListener.Get(this.goReturnButton).onClick += OnReturnButtonClicked;
        }
        #endregion  
        UIEventListener.Get(allRoleBtn).onClick += OnClickAllRoleBtn;

        UIEventListener.Get(lastOption).onClick = OnServerOptionClicked;

    }

    /// <summary>
    /// 设置阴影大小、位置
    /// </summary>
    private void SetShade()
    {
        Transform shade = this.transform.Find("Anchor-Center/Shade");
        if (null != shade)
        {
            UIStretch shadeStretch = shade.GetComponent<UIStretch>();
            if (null != shadeStretch)
            {
                shadeStretch.uiCamera = Game.GetUIManager().GetUICamera(); //attach the uicamera
                shadeStretch.style = UIStretch.Style.Both;
                // The scale is stored relative to a 960x640 reference: a scale of 1920x1280 gives
                // a relative size of 2x2.
                shadeStretch.initialSize = new Vector2(shade.localScale.x / 960, shade.localScale.y / 640);
                shadeStretch.relativeSize = new Vector2(shade.localScale.x / 960, shade.localScale.y / 640);
                // Clicking the shade outside the panel acts like the return button.
                UIEventListener.Get(shade.gameObject).onClick += OnReturnButtonClicked;
            }
        }
    }
    /// <summary>
    /// 添加列项
    /// </summary>
    public GameObject AddServerItem(int sortId, int serverId, bool existRole, ServerOption.EServerStatus state)
    {
        if (null != this.serverOptionPrefab)
        {
            GameObject obj = NGUITools.AddChild(this.gridServerSet.gameObject, this.serverOptionPrefab);
            obj.GetComponent<ServerOption>().Init(serverId, existRole, state);
            NGUITools.SetActive(obj, true);
            // Names are padded to ten digits, so 42 becomes "0000000042" and names compare in the
            // same order as the numbers. The method returns null when no prefab is set.
            obj.name = sortId.ToString("d10");
            UIEventListener.Get(obj).onClick += this.OnServerOptionClicked;

            return obj;
        }

        return null;
    }
    /// <summary>
    /// 适用于本次添加列表列项需求。
    /// </summary>
    public GameObject AddServerItem(int sortId, int serverId, bool existRole, ServerOption.EServerStatus state, string serverName)
    {
        if (null != this.serverOptionPrefab)
        {
            GameObject obj = NGUITools.AddChild(this.gridServerSet.gameObject, this.serverOptionPrefab);
            obj.GetComponent<ServerOption>().Init(serverId, existRole, state, serverName);
            NGUITools.SetActive(obj, true);
            obj.name = sortId.ToString("d10");
            UIEventListener.Get(obj).onClick += this.OnServerOptionClicked;

            return obj;
        }

        return null;
    }
    /// <summary>
    /// Placeholder and title rows get no click handler.
    /// </summary>
    public GameObject AddEmptyServerItem(int sortId)
    {
        if (null != this.serverOptionPrefab)
        {
            GameObject obj = NGUITools.AddChild(this.gridServerSet.gameObject, this.serverOptionPrefab);
            obj.GetComponent<ServerOption>().Init();
            NGUITools.SetActive(obj, true);
            obj.name = sortId.ToString("d10");

            return obj;
        }

        return null;

    }
    public GameObject AddTitleServerItem(int sortId, ServerOption.EServerCategory category)
    {
        if (null != this.serverOptionPrefab)
        {
            GameObject obj = NGUITools.AddChild(this.gridServerSet.gameObject, this.serverOptionPrefab);
            obj.GetComponent<ServerOption>().Init(category);
            NGUITools.SetActive(obj, true);
            obj.name = sortId.ToString("d10");

            return obj;
        }

        return null;
    }
    #endregion

    #region 回调
    private void OnReturnButtonClicked(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007, 0);

        LoginWnd loginWndMediator = Facade.Instance.RetrieveMediator(LoginWnd.NAME) as LoginWnd;
        if (null != loginWndMediator)
        {
            loginWndMediator.GotoWnd(LoginWnd.ELoginWnds.ELW_LOGIN);
        }
    }

    private void OnServerOptionClicked(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0);

        // This works for the last-login row too, because that row also carries a ServerOption.
        // Unlike a role click, it does not set the welcome nickname.
        LoginWnd.selectedServer = go.GetComponent<ServerOption>().serverId;
        LoginWnd loginWndMediator = Facade.Instance.RetrieveMediator(LoginWnd.NAME) as LoginWnd;
        if (null != loginWndMediator)
        {

            LoginWndComponent loginWndComponent = loginWndMediator.GotoWnd(LoginWnd.ELoginWnds.ELW_LOGIN) as LoginWndComponent;
            loginWndComponent.SetWelcomeInfo(LoginWnd.selectedServer);
        }
    }
    #endregion

    #region 内部方法
    /// <summary>
    /// A missing anchor object or UIAnchor is skipped.
    /// </summary>
    private void SetUICameraForAnchor(string anchorObjectName)
    {
        Transform anchorCamera = this.transform.Find(anchorObjectName);
        if (null != anchorCamera)
        {
            UIAnchor anchorComponent = anchorCamera.GetComponent<UIAnchor>();
            if (null != anchorComponent)
            {
                anchorComponent.uiCamera = Game.GetUIManager().GetUICamera();
            }
        }
    }
    #endregion
}
