/*
 * Controls the hero recruit window. It registers for seven notification IDs, and
 * HandleNotification sends each one either to the HeroRecruitWndComponent on the window root or to
 * the limited-recruit component beneath it, passing in data read from HeroRecruitProxy. OnOpen
 * caches both components, so it has to run before notifications are useful; the limited-recruit
 * branches do nothing while that component is missing.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

public class HeroRecruitWnd : BaseWnd {
    
    public static string NAME = "HeroRecruitWnd";
    public static bool IsShowDot = false;
    public static bool IsShowTips = true;
    /// <summary>
    /// 是否为酒馆界面直接开启
    /// </summary>
    public static bool IsHaveOpenHeroRecruit = false;

    private HeroRecruitProxy proxy;
    public HeroRecruitWndComponent heroRecruitWndComp;

    private LimitRecruitWndComponent limitRcruitComp;
    /// <summary>
    /// These are the IDs that ListNotificationInterests reports. Each one has a branch in
    /// HandleNotification, so a new ID here needs a matching branch there.
    /// </summary>
    private List<int> mListNotification = new List<int> { 51716, 51714, 55082, 45574, 55086, 55084, 25118 };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    /// <summary>
    /// Handles the notification.
    /// </summary>
    /// <param name="notification">Notification.</param>
    public override void HandleNotification(INotification notification)
    {
        // The proxy is looked up again on every notification, so every branch below reads the
        // current recruit data.
        proxy =Facade.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy;

        if (notification.ID == 51716)//获得招募的英雄
        {
            if (proxy.heroRec.Count != 0)//是否有招募的英雄
            {
                // Only a batch of exactly 1 or 10 heroes picks a layout (HandleCityPos 1 or 2);
                // any other count leaves the view as it is.
                switch (proxy.heroRec.Count)
                {
                    case 1:
                        heroRecruitWndComp.HandleCityPos(1);//一个英雄招募
                        break;
                    case 10:
                        heroRecruitWndComp.HandleCityPos(2);//十个英雄招募
                        break;
                    default:
                        break;
                }
            }
        }
        else if (notification.ID == 51714)//返回招募信息
        {
            heroRecruitWndComp.ShowHeroRecruitWndInfo(proxy);//显示招募信息
        }
        else if (notification.ID == 55082)//切换到神将招募
        {
            heroRecruitWndComp.heroRecruitWnd.SetActive(false);
            heroRecruitWndComp.limitRecruitWnd.SetActive(true);
            // limitRcruitComp is set only in OnOpen, and only when the limited-recruit child
            // exists, so these branches are skipped without it.
            if (limitRcruitComp != null)
            {
                limitRcruitComp.Init(proxy.activeRecInfo);
            }
        }
        else if (notification.ID == 45574)//神将更新时
        {
            if (limitRcruitComp != null)
            {
                limitRcruitComp.Init(proxy.activeRecInfo);
            }
        }
        else if (notification.ID == 55086)//神将宝箱内容更新
        {
            if (limitRcruitComp != null)
            {
                limitRcruitComp.ShowBoxAward();
            }
        }
        else if (notification.ID == 55084)//神将兑换的结果
        {
            if (limitRcruitComp != null)
            {
                limitRcruitComp.ShowHeroModleWnd(proxy.activeRec);
            }
        }
        // This is a separate if rather than part of the else-if chain. It compares the diamond
        // count shown on the label with the player's value and redraws only when they differ.
        if (notification.ID == 25118)
        {
            PlayerProxy vipProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

            int dia = 0;
            // If the label text is not a number, TryParse leaves dia at 0. For example, a label of
            // "120" with 100 diamonds on the player calls RefreshDia, while equal values skip it.
            int.TryParse(heroRecruitWndComp.diamondAll.text,out dia);
            if (vipProxy.playerBaseInfo.diamond != dia)
            {
                heroRecruitWndComp.RefreshDia();
            }
        }
    }
    /// <summary>
    /// Raises the open event.
    /// </summary>
    /// <param name="transdata">Transdata.</param>
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        // Both components are cached here; a notification handled before OnOpen would find them
        // null.
        heroRecruitWndComp = WndRootGameobject.GetComponent<HeroRecruitWndComponent>();
        if (heroRecruitWndComp != null && heroRecruitWndComp.limitRecruitWnd != null)
        {
            limitRcruitComp = heroRecruitWndComp.limitRecruitWnd.GetComponent<LimitRecruitWndComponent>();
        }

        if (transData != null)
        {
            // transData is unboxed as an int. A non-zero value opens the purple hero view with
            // that quality, while null or zero leaves the normal view.
            int quality = (int)transData;//紫英雄招募
            if (quality != 0)
            {
                heroRecruitWndComp = WndRootGameobject.GetComponent<HeroRecruitWndComponent>();
                if (heroRecruitWndComp != null)
                {
                    heroRecruitWndComp.ShowPurpleWnd(quality);
                }
            }
        }

        MainSceneWnd mainsceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
        // The static flag is cleared only when the main scene window is registered with the
        // facade.
        if (mainsceneWnd!=null && MainSceneWnd.IsOpenstarPavilion == true)
        {
            MainSceneWnd.IsOpenstarPavilion = false;
        }

    }
    /// <summary>
    /// Raises the close event.
    /// </summary>
    protected override void OnClose()
    {
        base.OnClose();
    }
}
