using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Artifact picker. transData is "heroID,pos,wndType,artifactID": the hero and slot to fill, the
/// caller (1 armoury, 2 inherit, 3 replace) and the artifact already there (0 for none).
/// </summary>
public class SelectArtifactWnd : BaseWnd
{
    public static string NAME = "SelectArtifactWnd";

    public ArtifactSelectWnd mArtifactSelect;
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
        mArtifactSelect = WndRootGameobject.GetComponent<ArtifactSelectWnd>();
        string[] args = ((string)transData).Split(',');
        mArtifactSelect.InitSelectArtifact((int)long.Parse(args[0]), int.Parse(args[1]), int.Parse(args[2]), ulong.Parse(args[3]));
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
