/*
 * Shows the friend window and re-renders its component when the friend proxy announces changes.
 * When opened, the window shows only if friend data has already arrived. Otherwise it stays hidden
 * until the AckFriendData notification shows it and calls Init. Some notifications refresh the
 * view only when the component's last clicked button name matches.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.Protocol;

public class FriendWnd : BaseWnd
{
    public static string NAME = "FriendWnd";
    private FriendProxy proxy;
    public FriendWndComponent friendWndComp = null;
    /// <summary>
    /// Mostly the codes FriendProxy re-sends. ShowFriendFight comes from elsewhere and opens hero
    /// choice.
    /// </summary>
    private List<int> mListNotification = new List<int> { (int)EGameCode.AckFriendData, (int)EGameCode.AckFriendGetrefs,
        (int)EGameCode.AckFriendPayrefs, (int)EGameCode.AckFriendInvite, (int)EGameCode.AckFriendReply, (int)EGameCode.AckFriendDelete,
        (int)EGameCode.AckFriendRecvs, (int)EGameCode.AckFriendSearch, (int)EGameCode.AckEmployObserve, (int)EGameCode.AckEmployChange,
        (int)EGameCode.FriendInviteNtf, (int)EGameCode.FriendRefuseNtf, (int)EGameCode.FriendNewNtf, (int)EGameCode.FriendDeleteNtf,
        (int)EGameCode.FriendDataNtf, (int)EGameCode.FriendRefsNtf, (int)EGameCode.ShowFriendFight };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        // Notifications are ignored while the window has no root object. The proxy is looked up
        // again on each notification.
        if (WndRootGameobject != null)
        {
            proxy = Facade.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
            if (notification.ID == (int)EGameCode.AckFriendData)
            {
                WndRootGameobject.SetActive(true);
                friendWndComp.Init(proxy);
            }
            if (notification.ID == (int)EGameCode.AckFriendGetrefs)
            {
                friendWndComp.ChangeData();
            }
            if (notification.ID == (int)EGameCode.AckFriendPayrefs)
            {
                friendWndComp.ChangeData();
            }
            if (notification.ID == (int)EGameCode.AckFriendInvite)
            {
                friendWndComp.ChangeData();
            }
            if (notification.ID == (int)EGameCode.AckFriendReply)
            {
                friendWndComp.ChangeData();
            }
            if (notification.ID == (int)EGameCode.AckFriendDelete)
            {
                friendWndComp.ChangeData();
            }
            if (notification.ID == (int)EGameCode.AckFriendRecvs)
            {
                friendWndComp.ChangeData();
            }
            if (notification.ID == (int)EGameCode.AckFriendSearch)
            {
                friendWndComp.ShowSearch();
            }
			// The detail view opens only after a detail click has set the flag. Clearing the flag
			// stops later observe acknowledgments, such as those after a new friend, from
			// reopening it.
			if (notification.ID == (int)EGameCode.AckEmployObserve && friendWndComp.m_friendComp.haveClickDetail)
			{
				friendWndComp.m_friendComp.ShowDetail();
				friendWndComp.m_friendComp.haveClickDetail = false;
			}
			if (notification.ID == (int)EGameCode.AckEmployChange)
			{
				friendWndComp.ShowIcon();
			}
            // The red dot is shown unless the applications tab was the last one clicked.
            if (notification.ID == (int)EGameCode.FriendInviteNtf && friendWndComp.m_lastClickName != "applyBtn")
            {
                friendWndComp.RefreshSpot(true);
            }
            // Refusals and new recommendations refresh the view only while the recommendations tab
            // was the last one clicked.
            if (notification.ID == (int)EGameCode.FriendRefuseNtf && friendWndComp.m_lastClickName == "refsBtn")
            {
                friendWndComp.ChangeData();
            }
            if (notification.ID == (int)EGameCode.FriendNewNtf)
            {
                friendWndComp.ChangeData();
                if (friendWndComp.m_lastClickName != "applyBtn")
                {
                    friendWndComp.RefreshSpot(true);
                }
            }
            if (notification.ID == (int)EGameCode.FriendDeleteNtf)
            {
                friendWndComp.ChangeData();
            }
            if (notification.ID == (int)EGameCode.FriendDataNtf && friendWndComp.m_lastClickName == "friendBtn")
            {
                friendWndComp.ChangeData();
            }
            if (notification.ID == (int)EGameCode.FriendRefsNtf && friendWndComp.m_lastClickName == "refsBtn")
            {
                friendWndComp.ChangeData();
            }
            if (notification.ID == (int)EGameCode.ShowFriendFight)
            {
                friendWndComp.ShowHeroChoice();
            }
        }
    }
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // The component must be fetched before HandleNotification runs, because the notification
        // branches use it without a null check.
        friendWndComp = WndRootGameobject.GetComponent<FriendWndComponent>();
		proxy = Facade.RetrieveProxy(FriendProxy.NAME) as FriendProxy;

		if (proxy != null)
		{
			// The flag is true once the proxy has handled AckFriendData, so the window can show
			// cached data at once instead of waiting for the next friend-data notification.
			if (proxy.IsRecvFriendData)
			{
				WndRootGameobject.SetActive(true);
				friendWndComp.Init(proxy);
			}
			else
			{
				WndRootGameobject.SetActive(false);
			}
		}
    }
    protected override void OnClose()
    {
        base.OnClose();
    }
}
