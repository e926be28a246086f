/*
 * Opening takes the LoginNoticeComponent from the window root and has it show the notice. Closing
 * lets that component close first, then the base window. The interest list stays empty, so the
 * window reacts to no notification of its own.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Login notice window: shows the notice text that ServerListProxy fetched (loginNoticeStr)
/// through LoginNoticeComponent.
/// </summary>
public class LoginNoticeWnd : BaseWnd
{
    public static string NAME = "LoginNoticeWnd";
    private LoginNoticeComponent mLoginNoticeComp;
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
        mLoginNoticeComp = WndRootGameobject.GetComponent<LoginNoticeComponent>();
        mLoginNoticeComp.ShowNotice();
    }

    protected override void OnClose()
    {
        // The component field is still null if the window closes before OnOpen has run, and this
        // check then skips it.
        if (mLoginNoticeComp != null)
        {
            mLoginNoticeComp.OnClose();
        }
        base.OnClose();
    }
}
