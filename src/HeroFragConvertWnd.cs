/*
 * Window for converting hero fragments: on open it stores the hero id from the open data and fills
 * HeroFragTransComponent from that recruited hero. A later RefreshFragTransConvert notification
 * refills the component from the same stored id. The component's Refresh receives false on open
 * and true on a notification.
 */
using System.Collections;
using CALNEREN.Interfaces;
using System.Collections.Generic;

public class HeroFragConvertWnd : BaseWnd
{
    public static string NAME = "HeroFragConvertWnd";
    private List<int> mListNotification = new List<int> { (int)AppNotification.RefreshFragTransConvert };
    /// <summary>
    /// This id is set in OnOpen and reused by HandleNotification, so a notification refreshes
    /// whichever hero the window was last opened for.
    /// </summary>
    private int heroID;
    public HeroFragTransComponent heroFragCmp;

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        int id = notification.ID;
        if ((int)AppNotification.RefreshFragTransConvert == id)
        {
            HeroProxy hModel = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            if (hModel.GetRecruitHero((ulong)heroID) != null)
            {
                heroFragCmp.Refresh(hModel.GetRecruitHero((ulong)heroID), true);
            }
            // Every open window is refreshed after the notification, even when the hero is no
            // longer recruited and the panel was skipped.
            Game.GetUIManager().RefreshWnds();
        }

    }
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        heroFragCmp = WndRootGameobject.GetComponent<HeroFragTransComponent>();
        if (transData != null)
        {
            heroID = int.Parse(transData.ToString());
            HeroProxy hModel = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            if (hModel.GetRecruitHero((ulong)heroID) != null)
            {
                // The window is only made visible when the hero is recruited and the panel
                // refreshes; a panel that cannot be filled closes the window.
                if (heroFragCmp.Refresh(hModel.GetRecruitHero((ulong)heroID), false))
                {
                    WndRootGameobject.gameObject.SetActive(true);
                }
                else
                {
                    Game.GetUIManager().CloseWnd(NAME, false);
                }
            }
        }
    }
}
