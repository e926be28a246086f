using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Mail window; the opener asks MailProxy for the mail list. It shows the mails the proxy holds
/// when it opens and again when their details come or a mail is read, claimed or deleted, and tips
/// when a mail has been sent.
/// </summary>
public class PlayerMailWnd : BaseWnd
{
    public static string NAME = "PlayerMailWnd";

    private PlayerMailWndComponent mPlayerMailWndComp;
    private List<int> mListNotification = new List<int>
    {
        (int)PROTO_ID.PROTO_NG_ACK_MAIL_INFO,
        (int)PROTO_ID.PROTO_NG_ACK_OPERATE_MAIL,
        (int)PROTO_ID.PROTO_NG_ACK_SEND_MAIL,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (mPlayerMailWndComp == null)
            return;

        if (notification.ID == (int)PROTO_ID.PROTO_NG_ACK_MAIL_INFO || notification.ID == (int)PROTO_ID.PROTO_NG_ACK_OPERATE_MAIL)
        {
            mPlayerMailWndComp.ShowMails();
        }
        else if (notification.ID == (int)PROTO_ID.PROTO_NG_ACK_SEND_MAIL)
        {
            Facade.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("MailUI0003"));
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mPlayerMailWndComp = WndRootGameobject.GetComponent<PlayerMailWndComponent>();
        mPlayerMailWndComp.Init();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
