using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Gift list popup; PlayerBagProxy.OpenShowGiftWnd stores the gifts, texts and callback first.
/// </summary>
public class PlayerShowGetGiftAllWnd : BaseWnd
{
    public static string NAME = "PlayerShowGetGiftAllWnd";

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
