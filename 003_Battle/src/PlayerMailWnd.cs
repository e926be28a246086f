using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Mail window; the opener asks MailProxy for the mail list.
/// </summary>
public class PlayerMailWnd : BaseWnd
{
    public static string NAME = "PlayerMailWnd";

    private PlayerMailWndComponent mPlayerMailWndComp;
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
        mPlayerMailWndComp = WndRootGameobject.GetComponent<PlayerMailWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
