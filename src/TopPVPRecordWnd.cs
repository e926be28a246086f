/*
 * Shows one of three battle record lists in a shared window, chosen by the type given on open.
 * Opening wires the close buttons and turns on that type's background. Each matching report
 * notification then reads its list from the proxy that holds it and hands it to the component's
 * Init method for that type.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using UnityEngine;

public class TopPVPRecordWnd : BaseWnd {

    public static string NAME = "TopPVPRecordWnd";

    private int type;

    private TopPVPRecordWndComponent topPVPRecordWndComponent;

    private List<int> mListNotification = new List<int>() { (int)SMsgID.SCE_GET_PROXY_ARENA_REPORT,
        (int)SMsgID.SCE_GET_RESERVES_RANK_UP_REPORT, (int)SMsgID.SCE_VOLUME_BATTLE_KILLREPORT };

    /// <summary>
    /// transData picks the record type: 0 for arena reports, 1 for rank-up reports and 2 for kill
    /// reports. Null means 0.
    /// </summary>
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // Reset first, so a reopen with null transData does not keep the type from an earlier
        // open.
        type = 0;
        topPVPRecordWndComponent = WndRootGameobject.GetComponent<TopPVPRecordWndComponent>();
        if (transData != null)
            type = (int)transData;
        if (topPVPRecordWndComponent != null)
        {
            // Each background has its own close button, and all three share one handler.
            UIEventListener.Get(topPVPRecordWndComponent.m_closeBtn1).onClick = close;
            UIEventListener.Get(topPVPRecordWndComponent.m_closeBtn2).onClick = close;
            UIEventListener.Get(topPVPRecordWndComponent.m_closeBtn3).onClick = close;
            // Only types 0 and 1 have a background turned on here.
            if (type == 0) 
            {
                topPVPRecordWndComponent.m_background1.SetActive(true);
            }else if(type == 1)
            {
                topPVPRecordWndComponent.m_background2.SetActive(true);
            }
        }
    }

    private void close(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME);
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // Each report notification is only handled when it matches the record type this window was
        // opened with.
        if (notification.ID == (int)SMsgID.SCE_GET_PROXY_ARENA_REPORT && type == 0)
        {
            TopArenaProxy p = Facade.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
            // Init1 copies the list and sorts it newest first before binding rows.
            topPVPRecordWndComponent.Init1(p.FightLogDataList);
        }

        if (notification.ID == (int)SMsgID.SCE_GET_RESERVES_RANK_UP_REPORT && type == 1)
        {
            GetStarProxy p = Facade.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
            // Init2 adds placeholder rows for current monsters that have no record yet.
            topPVPRecordWndComponent.Init2(p.GetTGetStarRankList());
        }

        // For type 2, the background is turned on by Init3, not by OnOpen.
        if (notification.ID == (int)SMsgID.SCE_VOLUME_BATTLE_KILLREPORT && type == 2)
        {
            LegionCheckpointProxy p = Facade.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
            // Init3 shows its background even when the log is null, but fills no rows.
            topPVPRecordWndComponent.Init3(p.m_fightSpotLog);
        }
    }

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
}
