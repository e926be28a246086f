using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Notice that the mystic shop has opened (MallProxy.OpenSpecialShopShow).
/// </summary>
public class PlayerShopSpecialTipWnd : BaseWnd
{
    public static string NAME = "PlayerShopSpecialTipWnd";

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
