using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Rules text of a game mode; transData is the CampSys entry.
/// </summary>
public class CampInstructionWnd : BaseWnd
{
    public static string NAME = "CampInstructionWnd";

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
