/*
 * Opens top arena fight preparation against one rival: it finds the preparation component on the
 * window root and passes it the rival id taken from transData. It subscribes to no notifications,
 * so all later work happens in that component.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Top arena fight preparation against one rival; transData is the rival's user id.
/// </summary>
public class TopArenaBattleEmbattleWnd : BaseWnd
{
    public static string NAME = "TopArenaBattleEmbattleWnd";

    public TopArenaBattlePrepareWndComponent mTopArenaMainWnd;
    private List<int> mListNotification = new List<int>();

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mTopArenaMainWnd = WndRootGameobject.GetComponent<TopArenaBattlePrepareWndComponent>();
        // Convert.ToUInt64 takes a boxed number of any integral type; a null transData becomes 0.
        mTopArenaMainWnd.TopArenaBattlePrepare(System.Convert.ToUInt64(transData));
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
