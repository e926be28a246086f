using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Flag shape picker of guild creation; the component announces the chosen shape and closes the
/// window.
/// </summary>
public class GuildFlagEditWnd : BaseWnd
{
    public static string NAME = "GuildFlagEditWnd";

    private GuildFlagCreateComponent mGuildFlagCreateComp;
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
        mGuildFlagCreateComp = WndRootGameobject.GetComponent<GuildFlagCreateComponent>();
        mGuildFlagCreateComp.Show();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
