using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Top arena season result, opened by the main window when the last season has a result.
/// </summary>
public class TopArenaEndWnd : BaseWnd
{
    public static string NAME = "TopArenaEndWnd";

    private TopArenaEndWndComponent mTopArenaEndWndComp;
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
        mTopArenaEndWndComp = WndRootGameobject.GetComponent<TopArenaEndWndComponent>();
        mTopArenaEndWndComp.ShowTopArenaEnd();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
