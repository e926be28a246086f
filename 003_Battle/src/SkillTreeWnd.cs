using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Lord skill tree.
/// </summary>
public class SkillTreeWnd : BaseWnd
{
    public static string NAME = "SkillTreeWnd";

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
