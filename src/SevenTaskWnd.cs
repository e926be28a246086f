/*
 * Drives the seven-day window from TaskProxy data. OnOpen finds the component and either builds it
 * at once or hides the root. Three server replies then rebuild it, play the bag animation after a
 * shop purchase, or refresh the hot dots and day data.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Seven-day tasks and shop. The opener asks for the seven-day task list; the window stays hidden
/// until it has arrived.
/// </summary>
public class SevenTaskWnd : BaseWnd
{
    public static string NAME = "SevenTaskWnd";

    private SevenTaskWndComponent mTaskWndCmp;
    private List<int> mListNotification = new List<int>()
    {
        NetMsgDef.NG_ACK_GETSEVENTASKLIST,
        NetMsgDef.NG_ACK_BUYSHOPBYDAY,
        NetMsgDef.NG_ACK_TASKAWARD,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // Replies that arrive before OnOpen has found the component are dropped, since every
        // branch below uses it.
        if (mTaskWndCmp == null)
            return;

        TaskProxy taskproxy = Facade.RetrieveProxy(TaskProxy.NAME) as TaskProxy;
        if (notification.ID == NetMsgDef.NG_ACK_GETSEVENTASKLIST)
        {
            // Shows the root that OnOpen may have hidden, then builds from the proxy; if the list
            // arrives while the window is already built, Init runs again.
            WndRootGameobject.SetActive(true);
            mTaskWndCmp.Init(taskproxy);
        }
        else if (notification.ID == NetMsgDef.NG_ACK_BUYSHOPBYDAY)
        {
            mTaskWndCmp.ShowBagAni();
        }
        else if (notification.ID == NetMsgDef.NG_ACK_TASKAWARD)
        {
            // A task award reply refreshes both the hot dots and the day data, but does not
            // rebuild the whole window.
            mTaskWndCmp.RefreshHotDot();
            mTaskWndCmp.refreshDayData();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mTaskWndCmp = WndRootGameobject.GetComponent<SevenTaskWndComponent>();
        TaskProxy taskproxy = Facade.RetrieveProxy(TaskProxy.NAME) as TaskProxy;
        // When isRecvSevenData is false the proxy holds no list yet, so Init is skipped until the
        // list reply arrives.
        if (taskproxy.isRecvSevenData)
        {
            mTaskWndCmp.Init(taskproxy);
        }
        else
        {
            WndRootGameobject.SetActive(false);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
