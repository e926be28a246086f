/*
 * A window mediator for the formation screen. It reports four notification ids to the framework
 * and then acts on them. On open it reads an OpenEmbattleData from transData and finds the
 * NEWEmbattleWndComponent on the root object. It then asks that component to load the team for the
 * chosen mode from HeroProxy's hero data. Later notifications show the root again and reload or
 * refresh parts of the component, while OnRefresh reloads only when the component has set its
 * isRefresh flag. OnOpen has to run before the notifications, because two of their branches call
 * mEmbattleSceneWndCom directly.
 */
using System.Collections.Generic;
using UnityEngine;


using SanGuo.DB;
using CALNEREN.Interfaces;

public class EmbattleSceneWnd : BaseWnd
{
    #region system
    /// <summary>
    /// This is the window key; OnCloseEmbattle passes it to the UI manager's CloseWnd.
    /// </summary>
    public static string NAME = "EmbattleSceneWnd";
    /// <summary>
    /// 必须写这个方法，对模块来说一个窗口就是一个唯一 Module 标识。如果窗口里新建了一个另一种的窗口则需要为另一个Module 建立内部的 Mediator
    /// </summary>
    public override IList<int> ListNotificationInterests()
    {
        // The returned list is mListNotification, so the four ids declared in the data region are
        // the ones HandleNotification branches on.
        return mListNotification;
    }

    /// <summary>
    /// 处理消息
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        int notifyID = notification.ID;



        // Only shows the root object here; the component is not reloaded on this event.
        if ((int)HeroEvent.CARD_EMBATTLE_LOAD == notifyID)
        {

           HeroTrialProxy pHeroTrialProxy = (Facade.RetrieveProxy(HeroTrialProxy.NAME)) as HeroTrialProxy;
            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mEmbattleSceneWndCom != null)
                {
                }
           }
           
        }
        else if (notifyID == (int)EmbattleEvent.REFRESH_EMBATTLE)
        {
            // If either the root or the component is missing, the refresh event is ignored.
            if (WndRootGameobject != null && mEmbattleSceneWndCom != null)
            {
                WndRootGameobject.SetActive(true);
                HeroProxy heroProxy = (Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy);
                EmbattleProxy emProxy = (Facade.RetrieveProxy(EmbattleProxy.NAME) as EmbattleProxy);
                // 这个写法不知道容不容易出错
                openEmbattleData.value1 = 0;

                // openEmbattleData is the same object received in OnOpen, so zeroing value1 just
                // above also changes it for every later reload. The mode passed is the one the
                // window was opened with.
                mEmbattleSceneWndCom.GainHeroEmbattle(heroProxy.HeroDataDic, openEmbattleData, openEmbattleData.embattleType);
            }
        }
        else if (notifyID == (int)EmbattleEvent.MSG_OPENBATTLEWND)
        {
            // This forwards straight to the component and relies on OnOpen having set
            // mEmbattleSceneWndCom.
            mEmbattleSceneWndCom.ShowBattleWnd();
        }
        else if (notifyID == (int)EmbattleEvent.MSG_REFRESHFRIENDHERO)
        {
            mEmbattleSceneWndCom.RefreshFriendHero();
        }

    }

    /// <summary>
    /// These are the open parameters handed in as transData. embattleType picks the loader in
    /// OnOpen, and value1 is reset on REFRESH_EMBATTLE. The remaining fields are only passed on to
    /// the component.
    /// </summary>
    public class OpenEmbattleData
    {
        public EmbattleProxy.EmbattleType embattleType;
        public int value1;
        public int value2;
        public int value3;
        public List<uint> value4 = new List<uint>();
        public int index;
    }


    /// <summary>
    /// Closes this window through the UI manager, using NAME as the key.
    /// </summary>
    void OnCloseEmbattle(GameObject go)
    {
        Game.GetUIManager().CloseWnd(NAME, false);
    }

    /// <summary>
    /// 打开窗口时发送
    /// </summary>
    protected override void OnOpen(object transData = null)
    {
        base.OnOpen(transData);
        // Without transData, a default OpenEmbattleData is used, so embattleType has its enum
        // default value.
        openEmbattleData = new OpenEmbattleData();

        if (transData != null)
        {
            // The direct cast throws InvalidCastException if transData is any other type.
            openEmbattleData = (OpenEmbattleData)transData;
        }
        // 获取组件关联对象
        mEmbattleSceneWndCom = WndRootGameobject.GetComponent<NEWEmbattleWndComponent>();

        EmbattleProxy emProxy = (Facade.RetrieveProxy(EmbattleProxy.NAME) as EmbattleProxy);
        HeroProxy heroProxy = (Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy);
        if (heroProxy != null)
        {
            WndRootGameobject.SetActive(true);
            // Each mode opens with its own team loader: main, league, carriage, legion and boss
            // modes use the normal team, PVE and Activity add a friend hero, and Tower uses its
            // own loader. Any other type loads nothing.
            if (openEmbattleData.embattleType == EmbattleProxy.EmbattleType.kMainFormId ||
                openEmbattleData.embattleType == EmbattleProxy.EmbattleType.LeagueFight||
                openEmbattleData.embattleType == EmbattleProxy.EmbattleType.Carriage||
                openEmbattleData.embattleType == EmbattleProxy.EmbattleType.CarriageAttack)
            {
                mEmbattleSceneWndCom.GainHeroEmbattle(heroProxy.HeroDataDic, openEmbattleData, openEmbattleData.embattleType);
            }
            if (openEmbattleData.embattleType == EmbattleProxy.EmbattleType.LegionCheckpoint)
            {
                mEmbattleSceneWndCom.GainHeroEmbattle(heroProxy.HeroDataDic, openEmbattleData, openEmbattleData.embattleType);
            }
            if (openEmbattleData.embattleType == EmbattleProxy.EmbattleType.LegionCheckpointBOSS ||
                openEmbattleData.embattleType == EmbattleProxy.EmbattleType.WorldBoss)
            {
                mEmbattleSceneWndCom.GainHeroEmbattle(heroProxy.HeroDataDic, openEmbattleData, openEmbattleData.embattleType);
            }
            // PVE and Activity use the friend loader, which is not given the type as a separate
            // argument.
            if (openEmbattleData.embattleType == EmbattleProxy.EmbattleType.PVE)
            {
                mEmbattleSceneWndCom.GainHeroFriendEmbattle(heroProxy.HeroDataDic, openEmbattleData);
            }
            if (openEmbattleData.embattleType == EmbattleProxy.EmbattleType.Activity)
            {
                mEmbattleSceneWndCom.GainHeroFriendEmbattle(heroProxy.HeroDataDic, openEmbattleData);
            }
            if (openEmbattleData.embattleType == EmbattleProxy.EmbattleType.TowerFormId)
            {
                mEmbattleSceneWndCom.GainTowerEmbattle(heroProxy.HeroDataDic, openEmbattleData, openEmbattleData.embattleType);
            }
        }
        else
        {
            // Without HeroProxy the window stays hidden but still opens.
            WndRootGameobject.SetActive(false);
        }
        AddEventListener();
        
    }
    protected override void OnClose()
    {
        base.OnClose();
    }


    // OnOpen完成后立即执行OnRefresh()。如果窗口被遮挡后被unhide则立即执行OnRefresh()
    public override void OnRefresh()
    {
        base.OnRefresh();
        if (mEmbattleSceneWndCom != null)
        {
            // clickLock is cleared on every refresh, including unhide, even when no reload
            // follows.
            mEmbattleSceneWndCom.clickLock = false;
            // A reload happens only while the component's parent object is active. A hidden window
            // keeps isRefresh set until a later refresh finds it active.
            if (mEmbattleSceneWndCom.transform.parent.gameObject.activeSelf)
            {
                if (mEmbattleSceneWndCom.isRefresh)
                {
                    // The flag is cleared before the reload so one request leads to exactly one
                    // Refresh.
                    mEmbattleSceneWndCom.isRefresh = false;
                    mEmbattleSceneWndCom.Refresh();
                    mEmbattleSceneWndCom.RefreshFriendHero();
                }

            }
        }
    }
    #endregion

    #region data

    /// <summary>
    /// This field is assigned in OnOpen from the root object, and every handler reads it from here.
    /// </summary>
    public NEWEmbattleWndComponent mEmbattleSceneWndCom;
    OpenEmbattleData openEmbattleData;
    /// <summary>
    /// Adding a new event needs an id here as well as a matching branch in HandleNotification.
    /// </summary>
    List<int> mListNotification = new List<int>
    {
        (int)HeroEvent.CARD_EMBATTLE_LOAD, (int)EmbattleEvent.REFRESH_EMBATTLE,
        (int)EmbattleEvent.MSG_OPENBATTLEWND, (int)EmbattleEvent.MSG_REFRESHFRIENDHERO,
    };
    #endregion

    #region event
    void AddEventListener()
    {
    }
    #endregion
}
