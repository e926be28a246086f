/*
 * Window that switches the relic UI's visibility and refreshes it in response to relic
 * notifications. It registers the five IDs in mListNotification, and HandleNotification routes
 * each one to the RelicsWndCpmponent on the window root. ID 62978 decides whether the window root
 * is shown, based on whether RelicsProxy holds any relics. Three other IDs refresh the relic data
 * and then play a strength, relic or activation effect, and 2097187 only refreshes. mRelicsCpm is
 * fetched in OnOpen, so the handlers rely on the window having been opened first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;

public class RelicsWnd : BaseWnd 
{
    public RelicsWndCpmponent mRelicsCpm;

    /// <summary>
    /// Only IDs in this list reach HandleNotification, so a new branch there also needs its ID
    /// added here.
    /// </summary>
    private List<int> mListNotification = new List<int> { 62978, 62980, 62982, 62984, 2097187 };
    public static string NAME = "RelicsWnd";

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification); 
        if (notification.ID == 62978)
        {
            RelicsProxy relicsp = Facade.RetrieveProxy(RelicsProxy.NAME) as RelicsProxy;

            if (relicsp.RelicsList.Count > 0)
            {
                // The root is activated before InitRelics runs, so the component initialises on an
                // active object; with an empty list the window root stays hidden.
                WndRootGameobject.SetActive(true);
                mRelicsCpm.InitRelics();
            }
            else
            {
                WndRootGameobject.SetActive(false);
            }
        }

        if (notification.ID == 62980)
        {
            mRelicsCpm.RefreshRelics();
            // The refresh comes before the effect so the effect plays over the updated relic data.
            mRelicsCpm.ShowStrongEff();
        }

        if (notification.ID == 62982)
        {
            mRelicsCpm.RefreshRelics();
            mRelicsCpm.ShowRelicsEff();
        }

        if (notification.ID == 62984)
        {
            mRelicsCpm.RefreshRelics();
            mRelicsCpm.ShowActivate();
        }

        if(notification.ID == 2097187)
        {
            mRelicsCpm.RefreshRelics();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mRelicsCpm = WndRootGameobject.GetComponent<RelicsWndCpmponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
