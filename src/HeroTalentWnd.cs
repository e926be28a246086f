/*
 * Window wrapper for hero talents. On open, it parses a hero id from transData and passes that
 * hero's talent data from HeroProxy to the component. Talent-upgrade messages refresh it with a
 * flag read from the message body, and item-list messages refresh its items.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
public class HeroTalentWnd : BaseWnd
{
    /// <summary>
    /// 窗口组件
    /// </summary>
    public HeroTalentWndComponent mTalentCpm;
    private List<int> mListNotification = new List<int> { HeroMsg.HMSG_TALENT_UPGRADE, HeroMsg.HMSG_ITEM_LIST };
    public static string NAME = "HeroTalentWnd";
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (notification.ID == HeroMsg.HMSG_TALENT_UPGRADE)
        {
            bool isNoTalentDot = false;
            // A missing or non-boolean body leaves the flag false.
            if (notification.Body != null) { bool.TryParse(notification.Body.ToString(), out isNoTalentDot); }

            mTalentCpm.Refresh(isNoTalentDot);
        }
        if (notification.ID == HeroMsg.HMSG_ITEM_LIST)
        {
            mTalentCpm.RefreshItem();
        }

    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mTalentCpm = WndRootGameobject.GetComponent<HeroTalentWndComponent>();
        if (transData != null)
        {
            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            // Unlike the soul window, int.Parse throws when transData is not a whole number.
            int HeroId = int.Parse(transData.ToString());
            mTalentCpm.Init(heroProxy.GetRecruitHero((ulong)HeroId).HeroTalentData, HeroId);
        }
    }
}
