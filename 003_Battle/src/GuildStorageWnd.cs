using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Guild war storage, opened from the guild hall.
/// </summary>
public class GuildStorageWnd : BaseWnd
{
    public static string NAME = "GuildStorageWnd";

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
