/*
 * Builds the guild member list one server page at a time. SetGuildPreCorpsmemberData clears the
 * grid when page 0 arrives and otherwise appends. Each call removes the old "next page" button,
 * adds a row per member and adds a new button when more pages remain. That button asks the guild
 * proxy for the next page, whose reply is expected to call this method again. For the colonel or
 * tleader, clicking a row opens the kick panel, which stores the member's uid for the confirm
 * button.
 */
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;

public class GuildPreCorpsmemberWnd : MonoBehaviour
{
    public GuildPreCorpsmemberItem corpsmemberItem;
    public GuildPreCickWnd cickWnd;
    public UIGrid corpsmemberGrid;
    public Transform nextItem;
    /// <summary>
    /// curPage and curServerPage mirror the last page received, and ShowNextPage uses them to
    /// decide whether to request more.
    /// </summary>
    private uint curPage = 0;
    private GameObject rankNextPage = null;

    private uint curServerPage = 0;

    public GuildPreCorpsmemberWnd() { }

    /// <summary>
    /// Holds every row and button this window created, so a page-0 refresh can destroy them all.
    /// </summary>
    List<GameObject> uiList = new List<GameObject>();
    /// <summary>
    /// uid of the member chosen in MSGKick. MSGKickConfirm reads it later.
    /// </summary>
    int uid;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetGuildPreCorpsmemberData(GuildProxy.GuildMemberInfo guildMemberPages)
    {
        // Page 0 starts a fresh list. Later pages are added below the rows already in the grid.
        if (guildMemberPages.page == 0)
        {
            CloseGridItem();
        }

        curServerPage = guildMemberPages.totalPage;

        int count = guildMemberPages.data.Count;

        curPage = guildMemberPages.page;
        // The button is destroyed and rebuilt each call so it always sits after the newest rows.
        if (rankNextPage != null) //把下一页的按钮隐藏(这个按钮每次动态创建)
        {
            uiList.Remove(rankNextPage);
            corpsmemberGrid.RemoveChild(rankNextPage.transform);
            NGUITools.SetActive(rankNextPage, false);
            UnityEngine.GameObject.Destroy(rankNextPage);
            corpsmemberGrid.Reposition();
            rankNextPage = null;
        }
        for (int i = 0; i < count; ++i)
        {
            UnityEngine.GameObject item = Instantiate(corpsmemberItem.gameObject) as UnityEngine.GameObject;
            item.transform.parent = corpsmemberGrid.transform;
            item.transform.localScale = Vector3.one;
            item.GetComponent<GuildPreCorpsmemberItem>().SetNewApprovalItem(guildMemberPages.data[i]);
            GuildProxy guildProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
            // The kick handler is bound only when the proxy's lobby info marks the viewer as
            // colonel or tleader. Other viewers get rows that do nothing on click.
            if (guildProxy.lobbyGuildInfo.colonel || guildProxy.lobbyGuildInfo.tleader)
            {
                UIEventListener.Get(item).onClick = MSGKick;
            }
            uiList.Add(item);
        }

		// Pages are zero-based. With totalPage 3, the button appears after pages 0 and 1 but not
		// after page 2.
		if (guildMemberPages.totalPage > guildMemberPages.page + 1)
        {
            GameObject nextitem = NGUITools.AddChild(corpsmemberGrid.gameObject, nextItem.gameObject);
            NGUITools.SetActive(nextitem, true);
            rankNextPage = nextitem;
            UIEventListener.Get(nextitem).onClick = ShowNextPage;
            uiList.Add(nextitem);
        }
        corpsmemberGrid.repositionNow = true;
    }
    /// <summary>
    /// 点击显示下一页内容
    /// </summary>
    public void ShowNextPage(GameObject go)
    {
        UnityEngine.Debug.Log("ShowNextPage");
        // Sends a request only while a later page exists, for example curPage 1 with 3 pages asks
        // for page 2.
        if (curPage < curServerPage - 1)
        {
            GuildProxy guildProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
            guildProxy.SendReqGuildMemberList(curPage + 1);
        }
    }
    void CloseGridItem()
    {
        for (int i = 0; i < uiList.Count; i++)
        {
            // Destroys every tracked object, including any current next-page button.
            Destroy(uiList[i].gameObject);
        }
        uiList.Clear();
    }
    void MSGKick(GameObject go)
    {
        uid=(int)go.GetComponent<GuildPreCorpsmemberItem>().uid;
        cickWnd.ShowCickWnd((int)(go.GetComponent<GuildPreCorpsmemberItem>().official));
        // The confirm and cancel handlers are reassigned on every row click. Assignment replaces
        // the earlier delegate, so one click on confirm sends only one kick.
        UIEventListener.Get(cickWnd.confirmBtn).onClick = MSGKickConfirm;
		UIEventListener.Get(cickWnd.cancelBtn).onClick = CloseCickWnd;
    }
    void MSGKickConfirm(GameObject go)
    {
        GuildProxy guildProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        // Sends a Kick operation for the stored uid with the repeal legion operation. The list
        // refresh is left to whatever handles the server reply.
        guildProxy.SenReqGuildLeaderOP((uint)uid, GuildProxy.Operation.Kick, null, 0, 0, GuildProxy.LegionOperation.repeal);
    }
    void CloseCickWnd(GameObject go)
    {
        cickWnd.gameObject.SetActive(false);
    }
}
