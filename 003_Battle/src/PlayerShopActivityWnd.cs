using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Activity point shop, opened from the magical box and talent card windows.
/// </summary>
public class PlayerShopActivityWnd : BaseWnd
{
    public static string NAME = "PlayerShopActivityWnd";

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
