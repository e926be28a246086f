/*
 * Has no behaviour of its own: it asks for no notifications, and open, close and notification
 * handling only call BaseWnd.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Name of the guild dungeon window; UIManager.OpenWnd opens PlayerLegionCheckpointWnd for it.
/// </summary>
public class PlayerGangWnd : BaseWnd
{
    public static string NAME = "PlayerGangWnd";

    /// <summary>
    /// The list is empty, so no notification reaches HandleNotification.
    /// </summary>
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
