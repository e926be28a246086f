using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Artifact auto wash; transData is the wash content prepared by ArtifactWashWnd.
/// </summary>
public class ArtifactAutoWashWnd : BaseWnd
{
    public static string NAME = "ArtifactAutoWashWnd";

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
