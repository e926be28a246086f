using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Snowman quiz event.
/// </summary>
public class SnowManWnd : BaseWnd
{
    public static string NAME = "SnowManWnd";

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
