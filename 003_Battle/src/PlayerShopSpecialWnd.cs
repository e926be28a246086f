using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Mystic shop (MallProxy's special shop list).
/// </summary>
public class PlayerShopSpecialWnd : BaseWnd
{
    public static string NAME = "PlayerShopSpecialWnd";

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
