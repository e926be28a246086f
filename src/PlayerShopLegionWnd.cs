/*
 * Routes MallProxy's shop replies to the legion shop component. OnOpen caches the component on the
 * window root, and HandleNotification maps each of the four reply ids to one redraw method. A buy
 * and a buy-count reset share the same redraw. Unlike PlayerShopWnd, this window does not pass its
 * name to the component or listen for role info updates.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;

/// <summary>
/// Guild war shops (PlayerShopWnd.mTypeSign 8 to 12): HRSceneShopLegionWndComponent shows the tab's
/// goods, and MallProxy's replies redraw it.
/// </summary>
public class PlayerShopLegionWnd : BaseWnd
{
    public static string NAME = "PlayerShopLegionWnd";

    private HRSceneShopLegionWndComponent mMainSceneWndComp;
    /// <summary>
    /// ListNotificationInterests returns this list as the ids this window asks to receive.
    /// </summary>
    private List<int> mListNotification = new List<int>()
    {
        (int)ProtocalEventID_GS.NGAckShopData,
        (int)ProtocalEventID_GS.NGAckShopping,
        (int)ProtocalEventID_GS.NGAckRefreshShopList,
        (int)ProtocalEventID_GS.NGAckResetShopBuyCount,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // The component is null until OnOpen runs, so a reply that arrives earlier is ignored
        // instead of calling into a missing component.
        if (mMainSceneWndComp == null)
            return;

        if (notification.ID == (int)ProtocalEventID_GS.NGAckShopData)
        {
            mMainSceneWndComp.EndInitData();
        }
        else if (notification.ID == (int)ProtocalEventID_GS.NGAckShopping
            || notification.ID == (int)ProtocalEventID_GS.NGAckResetShopBuyCount)
        {
            mMainSceneWndComp.ReturnOnClickBuyBack();
        }
        else if (notification.ID == (int)ProtocalEventID_GS.NGAckRefreshShopList)
        {
            mMainSceneWndComp.ReturnOnClickRefreshBack();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneShopLegionWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
