/*
 * Implements the PVE window, which on open hides the main-scene objects, asks for chapter
 * progress, and draws the world map and chapter view through PVEUIWndComponent when its own
 * MSG_REQ_PVE_CHAPTER_PROCESS notification arrives. Refresh sends that notification with
 * proxy.willShowChap as body unless proxy.shouldRefresh is set. The handler then shows the world
 * map, the record's chapter points, a pending prize box and optionally the scene window. Level-up
 * and system-function notifications only update the navigation badges. OnClose re-enables the
 * objects OnOpen hid.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using SanGuo.DB;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;

public class PVEUIWnd : BaseWnd
{
    public static new string NAME = "PVEUIWnd";

    PVEProxy proxy;
    /// <summary>
    /// Prize-box index taken from the open data in Refresh; used once when it lies in 1..3, then
    /// reset to 0.
    /// </summary>
    int mOpenBoxIndex;
    GameObject mMainSceneModel;
    GameObject mMainScene;

    public PVEUIWndComponent pveUIWndComp;

    List<int> mListNotification = new List<int>()
    {
        PVEProxy.MSG_REQ_PVE_CHAPTER_PROCESS,MessageID.RESPOND_CHAPTER_PRIZE_BOX,LevelUpProxy.MSG_RSP_LEVEL_UP,
        NotifyProxy.MSG_RSP_SYSTEM_FUNCTION,

        //新手
        NoviceGuideFaultProxy.MSG_RSP_STATE_UPDATE,
        NoviceGuideFaultProxy.MSG_RSP_OPEN_UPDATE,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    /// <summary>
    /// All handling is skipped while the window root does not exist. The proxy is re-fetched on
    /// every notification.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        if (null != this.WndRootGameobject)
        {
            proxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;

            if ((notification.ID == PVEProxy.MSG_REQ_PVE_CHAPTER_PROCESS))
            {
                WndRootGameobject.SetActive(true);
                if (null != notification.Body)
                {
                    NGTChapRecord chapterRecord = null;

                    if (null != notification.Body)
                    {
                        chapterRecord = (NGTChapRecord)notification.Body;
                    }

                    if (null != chapterRecord)
                    {
                        //打开世界地图
                        pveUIWndComp.ShowPVEWorldMap(proxy, false);

                        //打开章节地图界面
                        pveUIWndComp.ShowPVEChapterPoints((int)chapterRecord.chapterID, false);

                        // Opens the prize box that was requested at open time, once, after the
                        // chapter view is built.
                        if (mOpenBoxIndex > 0 && mOpenBoxIndex <= 3)
                        {
                            pveUIWndComp.OpenPrizeBox(mOpenBoxIndex);
                            mOpenBoxIndex = 0;
                        }

                        if (proxy.showSceneWnd)
                        {
                            // Clears the cached sweep info before the scene window opens.
                            if (null != proxy)
                            {
                                proxy.cacheSweepItemInfo = null;
                            }

                            //显示关卡界面
                            PVEProxy.ChapterScene scene = proxy.GetSceneBySceneID((int)chapterRecord.sceneID);
                            Game.GetUIManager().OpenWnd(PVESceneWnd.NAME, true, false, scene, EUILayer.MaxLayer);
                        }
                    }
                    else
                    {
                        //打开世界地图
                        pveUIWndComp.ShowPVEWorldMap(proxy, false);
                    }

                }
                else
                {
                    //打开世界地图
                    pveUIWndComp.ShowPVEWorldMap(proxy, false);
                }

                // Badge and navigation state is rebuilt after every progress notification,
                // whichever branch drew the map.
                PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                pveUIWndComp.NoticeNavBtnUpdate(playerProxy.playerBaseInfo.level);
                GetSystemUpdate();
                pveUIWndComp.Init();
            }

            if ((notification.ID == MessageID.RESPOND_CHAPTER_PRIZE_BOX))
            {
                pveUIWndComp.ShowOpenPrizeBoxAnim();
            }

            // Level-up and system-function updates are ignored while the window root is inactive
            // in the hierarchy.
            if ((notification.ID == LevelUpProxy.MSG_RSP_LEVEL_UP) && null != pveUIWndComp && WndRootGameobject.activeInHierarchy)
            {
                PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                pveUIWndComp.NoticeNavBtnUpdate(playerProxy.playerBaseInfo.level);
                GetSystemUpdate();
            }

            if (notification.ID == NotifyProxy.MSG_RSP_SYSTEM_FUNCTION && WndRootGameobject.activeInHierarchy && null != pveUIWndComp)
            {
                GetSystemUpdate();
            }
        }
    }

    /// <summary>
    /// Pushes update badges into the window component. The skill badge is only set while the skill
    /// tree is open, and the task badge receives the sum of the main and daily task checks.
    /// </summary>
    void GetSystemUpdate()
    {
        //技能的升级判断
        SkillTreeProxy skillTreeProxy = Facade.RetrieveProxy(SkillTreeProxy.NAME) as SkillTreeProxy;
        if (skillTreeProxy.IsOpen())
        {
            pveUIWndComp.NoticeSpriteUpdate(UpdateSytemType.UP_SKILL, skillTreeProxy.CheckSkillUpdate());
        }

        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        pveUIWndComp.NoticeSpriteUpdate(UpdateSytemType.UP_HERO, heroProxy.HeroOperation());
        pveUIWndComp.NoticeSpriteUpdate(UpdateSytemType.UP_EQUIP, heroProxy.EquipOperation);
        pveUIWndComp.NoticeSpriteUpdate(UpdateSytemType.UP_EMBATTLE, heroProxy.EmbattleBl());

        //任务判断
        TaskProxy taskProxy = Facade.RetrieveProxy("TaskProxy") as TaskProxy;
        pveUIWndComp.NoticeSpriteUpdate(UpdateSytemType.UP_TASK, taskProxy.CheckTaskUpdata() + taskProxy.CheckDailyTaskUpdata());
    }

    /// <summary>
    /// A string that fails to parse forwards index 0.
    /// </summary>
    public void ChangeToState(string strIndex)
    {
        int index = 0;
        int.TryParse(strIndex, out index);
        pveUIWndComp.ChnageToState(index);
    }
    /// <summary>
    /// transData, when present, must be an int and is treated as the prize-box index to open after
    /// the map loads.
    /// </summary>
    protected override void OnOpen(object transData)
    {
        Game.GetAudioManager().PlayBackgroundMusic(700040);

        base.OnOpen(transData);
        if (transData != null)
        {
            int open = (int)transData;
            Refresh(open);
        }
        else
        {
            Refresh();
        }

        mMainSceneModel = GameObject.Find("MainSceneModel");
        if (mMainSceneModel != null)
        {
            mMainSceneModel.SetActive(false);
        }
        mMainScene = GameObject.Find("MainScene");
        if (mMainScene != null)
        {
            mMainScene.SetActive(false);
        }

    }

    /// <summary>
    /// Refreshes only when returning from a guide fight; the flag is cleared first so a later
    /// refresh does not repeat it.
    /// </summary>
    public override void OnRefresh()
    {
        base.OnRefresh();
        PVEProxy proxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if (proxy.fromGuideFightEnd)
        {
            proxy.fromGuideFightEnd = false;
            Refresh();
        }
    }

    /// <summary>
    /// While proxy.shouldRefresh is set no progress notification is sent, so the map is not redrawn
    /// here. The main task check runs in every case.
    /// </summary>
    public void Refresh(int openBoxIndex = 0)
    {
        mOpenBoxIndex = openBoxIndex;
        pveUIWndComp = WndRootGameobject.GetComponent<PVEUIWndComponent>();
        proxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if (proxy != null)
        {
            if (!proxy.shouldRefresh)
            {
                if (proxy.willShowChap != null)
                {
                    SendNotification(PVEProxy.MSG_REQ_PVE_CHAPTER_PROCESS, proxy.willShowChap);
                }
                else
                {
                    SendNotification(PVEProxy.MSG_REQ_PVE_CHAPTER_PROCESS, null);
                }

            }
        }

        TaskProxy taskProxy = Facade.RetrieveProxy("TaskProxy") as TaskProxy;
        taskProxy.CheckMainTask();
    }

    public void RefreshPVEWorldMap()
    {
        proxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if (null != pveUIWndComp)
        {
            pveUIWndComp.ShowPVEWorldMap(proxy, true);
        }

    }

    public void OpenChapter(int chapterID)
    {
        if (null != pveUIWndComp)
        {
            pveUIWndComp.ShowPVEChapterPoints(chapterID, false);
        }
    }

    /// <summary>
    /// Stores the level on the proxy before redrawing, since the world map reads
    /// proxy.lastSelectLevel for its layout.
    /// </summary>
    public void OpenMapByLevel(int level)
    {
        if (null != pveUIWndComp)
        {
            proxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
            proxy.lastSelectLevel = level;

            if (null != pveUIWndComp)
            {
                pveUIWndComp.ShowPVEWorldMap(proxy, true);
            }
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
        if (mMainSceneModel != null)
        {
            mMainSceneModel.SetActive(true);
        }
        if (mMainScene != null)
        {
            mMainScene.SetActive(true);
        }
    }
}
