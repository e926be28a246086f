/*
 * Switches the PVE window between the chapter card view in stateWnd and one chapter's point map in
 * chapterPointsWnd. It forwards prize-box, state and bottom-navigation calls to the components on
 * those objects. ShowPVEWorldMap sets navComp and the proxy, so Init needs it to have run first,
 * and the notice methods do nothing until then.
 */
using CALNEREN.Patterns;
using SanGuo.DB;
using System.Collections.Generic;
using UnityEngine;

public class PVEUIWndComponent : MonoBehaviour
{
    public GameObject stateWnd;

    public GameObject chapterPointsWnd;

    public GameObject chapterOpenPanel;


    //底部导航/
    public GameObject bottomMenusPanel;

    PVEProxy proxy;

    /// <summary>
    /// Map info from the proxy, filled by ShowPVEWorldMap and passed on to the card component.
    /// </summary>
    Dictionary<int, PVEProxy.PVEMapInfo> mPveMapInfo;

    BottomNavigationComponent navComp;


    public void HideChapterOpenPanel()
    {
        if (this.chapterOpenPanel != null)
        {
            this.chapterOpenPanel.SetActive(false);
        }
    }


    public void ShowPVEWorldMap(PVEProxy proxy, bool isRefresh = false)
    {
        this.navComp = bottomMenusPanel.GetComponent<BottomNavigationComponent>();

        // Opening the world map hides the open panel and the points window and shows the card
        // view.
        this.chapterOpenPanel.SetActive(false);
        this.proxy = proxy;
        stateWnd.SetActive(true);
        chapterPointsWnd.SetActive(false);
        this.mPveMapInfo = proxy.GetMapInfo();//本地关卡

        ChapterCardComponent cardComp = this.stateWnd.GetComponent<ChapterCardComponent>();
        if (cardComp != null)
        {
            cardComp.ShowPVEWorldMap(this, proxy, this.mPveMapInfo, isRefresh);
        }

    }

    public void ShowPVEChapterPoints(int chapterID, bool anim)
    {
        ChapterCardComponent cardComp = this.stateWnd.GetComponent<ChapterCardComponent>();
        // Hides the card's return button; ChapterPointWndComponent.OnClickReturnBtn shows it
        // again.
        cardComp.returnBtn.gameObject.SetActive(false);

        // The proxy is fetched here, so this overload works before ShowPVEWorldMap has run.
        proxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if (proxy != null && chapterPointsWnd != null)
        {
            ChapterPointWndComponent pointWndComp = chapterPointsWnd.GetComponent<ChapterPointWndComponent>();
            List<PVEProxy.ChapterPrizeBox> prizeBoxs = proxy.GetPrizeBoxByChapterID(chapterID);

            if (pointWndComp != null)
            {
                chapterPointsWnd.SetActive(true);
                if (anim)
                {
                    chapterPointsWnd.transform.localScale = Vector3.zero;
                    UIManager.AddWndScaleInAnim(chapterPointsWnd.gameObject);
                }
                // The chapter's MapID and Difficulty choose the map and level. An unknown chapter
                // ID opens the window without filling it.
                Chapter chapter = DBStore.instance.getChapter(chapterID);
                if (chapter != null)
                {
                    pointWndComp.ShowPoints(this, proxy, chapter.MapID, chapter.Difficulty);
                }
            }
        }

    }

    /// <summary>
    /// Opens the points window for a map with the scale-in animation, using the difficulty in
    /// lastSelectLevel. It does nothing until the proxy field has been set.
    /// </summary>
    public void ShowPVEChapterPoints(int mapID)
    {
        if (proxy != null && chapterPointsWnd != null)
        {
            ChapterPointWndComponent pointWndComp = chapterPointsWnd.GetComponent<ChapterPointWndComponent>();

            if (pointWndComp != null)
            {
                chapterPointsWnd.SetActive(true);
                chapterPointsWnd.transform.localScale = Vector3.zero;
                UIManager.AddWndScaleInAnim(chapterPointsWnd.gameObject);

                pointWndComp.ShowPoints(this, proxy, mapID, proxy.lastSelectLevel);
            }
        }

    }

    /// <summary>
    /// The index is 1-based and passed straight to ChapterPointWndComponent.OpenPrizeBox.
    /// </summary>
    public void OpenPrizeBox(int openPrizeBoxIndex)
    {
        ChapterPointWndComponent pointWndComp = chapterPointsWnd.GetComponent<ChapterPointWndComponent>();
        if (pointWndComp != null)
        {
            pointWndComp.OpenPrizeBox(openPrizeBoxIndex);
        }
    }

    public void ChnageToState(int index)
    {
        ChapterCardComponent cardComp = this.stateWnd.GetComponent<ChapterCardComponent>();
        if (cardComp != null)
        {
            cardComp.ChangeToState(index);
        }
    }

    public void ShowOpenPrizeBoxAnim()
    {
        ChapterPointWndComponent pointWndComp = chapterPointsWnd.GetComponent<ChapterPointWndComponent>();
        // Has a visible effect only while the prize reward window is open.
        pointWndComp.ShowOpenBoxAnim();

    }

    /// <summary>
    /// 排序
    /// </summary>
    public void Init()
    {
        this.navComp.Init(false);
    }

    /// <summary>
    /// 更新底部导航栏,解锁新按钮
    /// </summary>
    /// <param name="level"></param>
    public void NoticeNavBtnUpdate(int level)
    {
        // navComp stays null until ShowPVEWorldMap runs, so these calls are skipped before then.
        if (null != this.navComp)
        {
            this.navComp.ShowNavUpdate(level);
        }
    }

    /// <summary>
    /// 更新右侧菜单图标数字
    /// </summary>
    /// <param name="type"></param>
    /// <param name="count"></param>
    public void NoticeSpriteUpdate(UpdateSytemType type, int count)
    {
        if (null != this.navComp)
        {
            this.navComp.NoticeSpriteUpdate(type, count);
        }
    }
}
