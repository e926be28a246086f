using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Guild war record and score ranking.
/// </summary>
public class GuildWarRecordWnd : BaseWnd
{
    public static string NAME = "GuildWarRecordWnd";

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
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
