/*
 * Builds the paged member list for choosing a temporary colonel, one server page per call of
 * SetGuildTemPoraryColonelData. Page 0 clears the grid. Each later page appends rows and skips
 * members who are already colonel. A "next page" item is kept at the end while more pages remain.
 * Clicking that item asks the guild proxy for page curPage + 1.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;

public class GuildTemPoraryColonelWnd : MonoBehaviour {
    public GuildTemPoraryColonelItem item;
    public UIGrid colonelGrid;
    public Transform nextItem;
    public GameObject close;

    /// <summary>
    /// curPage and curServerPage hold the last page received and the total page count, and
    /// ShowNextPage reads both.
    /// </summary>
    private uint curPage;
    GameObject rankNextPage;
    private uint curServerPage;
    /// <summary>
    /// Tracks every object added to the grid, the next-page item included, so CloseGridItem can
    /// destroy them all.
    /// </summary>
    private List<GameObject> uiList = new List<GameObject>();
    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(close).onClick = MSGClose;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetGuildTemPoraryColonelData(GuildProxy.GuildMemberInfo guildMemberPages)
    {
        curServerPage = guildMemberPages.totalPage;
        curPage = guildMemberPages.page;
        if (guildMemberPages.page == 0) //第一次添加item的时候需要清空 
        {
            CloseGridItem(); //清空 grid 的所有item 
        }

        // The old next-page item is removed before the new rows are added, so only one exists and
        // it stays after the last row.
        if (rankNextPage != null) //每次添加一个item 都要把前一个下一页 item 删掉 
        {
            uiList.Remove(rankNextPage);
            colonelGrid.RemoveChild(rankNextPage.transform);
            NGUITools.SetActive(rankNextPage, false);
            Destroy(rankNextPage);
            colonelGrid.Reposition();
            rankNextPage = null;
        }


        for (int i = 0; i < guildMemberPages.data.Count; i++)
        {
            if(guildMemberPages.data[i].colonel)
                continue;   //如果是军团长 则跳过
            GameObject items = Instantiate(item.gameObject) as GameObject;
            items.transform.parent = colonelGrid.transform;
            items.transform.localScale = Vector3.one;
            items.GetComponent<GuildTemPoraryColonelItem>().SetTemPoraryColonelItem(guildMemberPages.data[i]);
            uiList.Add(items);
        }
        // With totalPage 3, pages 0 and 1 add a next-page item, and page 2 does not.
        if (guildMemberPages.totalPage > guildMemberPages.page + 1)
        {
            GameObject goNextPage = NGUITools.AddChild(colonelGrid.gameObject, nextItem.gameObject);
            NGUITools.SetActive(goNextPage, true);
            UIEventListener.Get(goNextPage).onClick = ShowNextPage;
            uiList.Add(goNextPage);
            rankNextPage = goNextPage;
        }

        colonelGrid.Reposition();
    }

    public void ShowNextPage(GameObject go) //下一页 
    {
        Debug.Log("ShowNextPage");
        // Requests only the page after the last one received, and only while that page exists.
        if (curPage < curServerPage - 1)
        {
            GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
            guildProxy.SendReqGuildMemberList(curPage + 1);
        }
    }


    #region 所有点击事件 
    private void MSGClose(GameObject go)
    {
        this.gameObject.SetActive(false);
    }


    #endregion 


    /// <summary>
    /// Destroys every tracked row and next-page item, then empties the list.
    /// </summary>
    private void CloseGridItem()
    {
        for (int i = 0; i < uiList.Count; i++)
        {
            Destroy(uiList[i].gameObject);
        }
        uiList.Clear();
    }

}
