using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Camp activity ranking; transData is the ranking kind (3 mines, 4 grain transport).
/// </summary>
public class CampRankWnd : BaseWnd
{
    public static string NAME = "CampRankWnd";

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
