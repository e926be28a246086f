using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Items-got popup; the caller fills RecyclingProxy.mRecyclingGoodsList and its tip text first.
/// </summary>
public class PlayerBagTipWnd : BaseWnd
{
    public static string NAME = "PlayerBagTipWnd";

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
        WndRootGameobject.GetComponent<PlayerBagTipWndComponent>().Show();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
