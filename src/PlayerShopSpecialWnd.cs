/*
 * Shows MallProxy's special shop list 2015, with a countdown and a buy button on each row. On
 * open, the window wires its buttons, draws whatever list the proxy already holds, starts the
 * countdown and asks the server for the list. Server replies come back through HandleNotification:
 * list and purchase replies redraw the goods, a refresh reply asks for the list again, and a role
 * update redraws the diamond count. Tick schedules itself again on every call until OnClose
 * removes it.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;

/// <summary>
/// Mystic shop (MallProxy's special shop list 2015): the time it stays open, its goods with price
/// (the Shopitem rows of shop 2015) and count left, a buy per tap and the hand refresh. It asks for
/// the list on opening; the list, purchase and refresh replies redraw it.
/// </summary>
public class PlayerShopSpecialWnd : BaseWnd
{
    public static string NAME = "PlayerShopSpecialWnd";

    /// <summary>
    /// The special shop list type the window shows (the one MallProxy times).
    /// </summary>
    private const uint SHOP_TYPE = 2015;

    private List<int> mListNotification = new List<int>()
    {
        (int)ProtocalEventID_GS.NGAckSpecialShopList,
        (int)ProtocalEventID_GS.NGAckSpecialShopping,
        (int)ProtocalEventID_GS.NGAckSpecialShopReset,
        (int)MsgID.MSG_NOTIFY_UPDATE_ROLEINFO,
    };
    private List<TSpecialShopping> mGoodsList = new List<TSpecialShopping>();
    private PUIWrapContent mWrap;

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // Notifications can arrive while the window has no root object; they are then ignored,
        // since every redraw reads child objects of the root.
        if (WndRootGameobject == null)
            return;

        // A refresh reply does not redraw anything by itself; it asks for the list again, and the
        // list reply that follows reaches the last branch and redraws.
        if (notification.ID == (int)ProtocalEventID_GS.NGAckSpecialShopReset)
        {
            MallProxy mallProxy = Facade.RetrieveProxy(MallProxy.NAME) as MallProxy;
            mallProxy.SendNGReqSpecialShopList(SHOP_TYPE);
        }
        else if (notification.ID == (int)MsgID.MSG_NOTIFY_UPDATE_ROLEINFO)
        {
            ShowDiamond();
        }
        else
        {
            // This branch is reached by the list reply and the purchase reply.
            ShowGoods();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(WndRootGameobject, "CloseBtn").gameObject).onClick = OnClickClose;
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(WndRootGameobject, "RefreshBtn").gameObject).onClick = OnClickRefresh;
        mWrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(WndRootGameobject, "wrap");
        // Draws from the proxy's cached list first (empty if it has no entry for 2015), so the
        // window shows something before the list reply arrives.
        ShowGoods();
        // Starts the countdown chain: each Tick sets the label and schedules the next one.
        Tick();
        MallProxy mallProxy = Facade.RetrieveProxy(MallProxy.NAME) as MallProxy;
        mallProxy.SendNGReqSpecialShopList(SHOP_TYPE);
    }

    protected override void OnClose()
    {
        // Removing the callback ends the chain; otherwise Tick would keep scheduling itself.
        Game.GetTimeManager().RemoveCallback(Tick);
        base.OnClose();
    }

    /// <summary>
    /// The time the shop stays open, once a second while the window is up.
    /// </summary>
    private void Tick()
    {
        if (WndRootGameobject == null)
            return;

        MallProxy mallProxy = Facade.RetrieveProxy(MallProxy.NAME) as MallProxy;
        // A negative time left is shown as zero, so -5 seconds displays the same as 0.
        int lessTime = Mathf.Max(mallProxy.GetSpecialShopLessTime(), 0);
        PublicFunction.GetComponentByLocalPath<UILabel>(WndRootGameobject, "Time").text = PublicFunction.TransTimeSecondIntToString(lessTime);
        Game.GetTimeManager().AddCallback(Tick, 1);
    }

    private void ShowDiamond()
    {
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PublicFunction.GetComponentByLocalPath<UILabel>(WndRootGameobject, "Diamond").text = string.Format("[b]{0}", playerProxy.playerBaseInfo.diamond);
    }

    private void ShowGoods()
    {
        MallProxy mallProxy = Facade.RetrieveProxy(MallProxy.NAME) as MallProxy;
        // If the proxy has no list for type 2015, an empty list is used and the wrap is given a
        // count of 0.
        mGoodsList = mallProxy.mSpecialShopList.ContainsKey(SHOP_TYPE) ? mallProxy.mSpecialShopList[SHOP_TYPE].ShopItemList : new List<TSpecialShopping>();
        ShowDiamond();
        PublicFunction.SetPUIWrapContent(mWrap, false, mGoodsList.Count, PUIWrapContent.ShowType.UpDown, null, InitItem, mWrap.first);
    }

    private void InitItem(GameObject item, int index)
    {
        TSpecialShopping goods = mGoodsList[index];
        Shopitem price = Price(goods.unItemID);
        PlayerBagTipWnd.ShowGoods(item, (int)goods.unItemID, (int)goods.nBuyCount);
        // CostValue[1] is the price amount and CostValue[0] its cost kind, the same two values
        // OnClickBuy passes to PlayerInfoCoin; a good with no Shopitem row gets an empty price
        // label.
        PublicFunction.GetComponentByLocalPath<UILabel>(item, "Price").text = price != null ? string.Format("[b]{0}", price.CostValue[1]) : string.Empty;
        // The sold-out mark is shown when the count left is 0.
        PublicFunction.GetComponentByLocalPath<Transform>(item, "HasNone").gameObject.SetActive(goods.nBuyCount == 0);
        // Every row uses the same handler; OnClickBuy finds which good was tapped from the row's
        // index in the wrap.
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(item, "Buy").gameObject).onClick = OnClickBuy;
    }

    /// <summary>
    /// The price row of a good of the special shop (Shopitem, ShopID 2015), or null.
    /// </summary>
    private static Shopitem Price(uint itemID)
    {
        // Scans every Shopitem row and returns the first one whose shop and item ids both match.
        foreach (Shopitem shopItem in DBStore.instance.ShopitemDic().Values)
        {
            if (shopItem.ShopID == (int)SHOP_TYPE && shopItem.ShopItemID == (int)itemID)
            {
                return shopItem;
            }
        }
        return null;
    }

    /// <summary>
    /// A good with none left, or whose price the player's currency does not cover, is not sent.
    /// </summary>
    private void OnClickBuy(GameObject obj)
    {
        // An index outside the current goods list, for example a row tapped after a redraw shrank
        // the list, is ignored.
        int index = mWrap.GetIndex(obj);
        if (index < 0 || index >= mGoodsList.Count)
            return;

        TSpecialShopping goods = mGoodsList[index];
        Shopitem price = Price(goods.unItemID);
        if (goods.nBuyCount == 0 || price == null)
        {
            Game.GetAudioManager().PlayUIAudio(1002);
            return;
        }
        // Passes the cost kind and amount; a false result stops the purchase with the failure
        // sound.
        if (!ErrorCodeWnd.PlayerInfoCoin(price.CostValue[0], price.CostValue[1]))
        {
            Game.GetAudioManager().PlayUIAudio(1002);
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1003);
        MallProxy mallProxy = Facade.RetrieveProxy(MallProxy.NAME) as MallProxy;
        // Asks to buy one unit; the purchase reply then redraws the goods through
        // HandleNotification.
        mallProxy.SendNGReqSpecialShopping(SHOP_TYPE, goods.unItemID, 1, obj, ErrorCodeWnd.POSANCHOR.RIGHT);
    }

    private void OnClickRefresh(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        MallProxy mallProxy = Facade.RetrieveProxy(MallProxy.NAME) as MallProxy;
        mallProxy.SendNGReqSpecialShopReset(SHOP_TYPE);
    }

    private void OnClickClose(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME);
    }
}
