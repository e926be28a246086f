/*
 * Keeps PackageWndComponent in step with bag replies. OnOpen binds the component to PlayerBagProxy
 * and draws the lists at once only if the proxy already holds data. HandleNotification sends each
 * listed reply to the matching component call. Use-item and open-box replies are turned into
 * ItemCoinCollectInfo entries through Collect and shown with OpenBoxGetGift.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

/// <summary>
/// Bag window. The opener asks for the bag; bag changes from PlayerBagProxy redraw the lists, and
/// items used or boxes opened show what they gave.
/// </summary>
public class PlayerBagWnd : BaseWnd
{
    public static string NAME = "PlayerBagWnd";

    private PackageWndComponent mPackageWndComp;
    private List<int> mListNotification = new List<int>()
    {
        (int)EC2GProtocalID.E_BAG_LIST,
        (int)EC2GProtocalID.E_DEL_BAG_ITEM,
        (int)EC2GProtocalID.E_ACK_EQUIP_SELL,
        (int)EC2GProtocalID.E_REQ_USE_ITEM,
        (int)EC2GProtocalID.E_REQ_Open_BoxN,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // Notifications that arrive before OnOpen has found the component are dropped.
        if (mPackageWndComp == null)
            return;

        if (notification.ID == (int)EC2GProtocalID.E_BAG_LIST)
        {
            PlayerBagProxy.PackItemChange packChange = notification.Body as PlayerBagProxy.PackItemChange;
            // A missing body or a forceRefresh redraws every list; otherwise only the counts of
            // the entries in changeList are updated.
            if (packChange == null || packChange.forceRefresh)
            {
                mPackageWndComp.ShowItems();
            }
            else
            {
                mPackageWndComp.UpdateItemCount(packChange.changeList);
            }
        }
        else if (notification.ID == (int)EC2GProtocalID.E_DEL_BAG_ITEM)
        {
            mPackageWndComp.ShowItems();
        }
        else if (notification.ID == (int)EC2GProtocalID.E_ACK_EQUIP_SELL)
        {
            mPackageWndComp.RetrunAckEquipSell();
        }
        else if (notification.ID == (int)EC2GProtocalID.E_REQ_USE_ITEM)
        {
            NGAckUseItem msg = (NGAckUseItem)notification.Body;
            // Item drops get type 0 and coin drops type 1; items are added first, so they come
            // before coins in the gift list.
            List<ErrorCodeWnd.ItemCoinCollectInfo> collects = new List<ErrorCodeWnd.ItemCoinCollectInfo>();
            foreach (NGTDrop drop in msg.itemDrops)
            {
                collects.Add(Collect(0, drop.tid, drop.count));
            }
            foreach (NGTDrop drop in msg.coinDrops)
            {
                collects.Add(Collect(1, drop.tid, drop.count));
            }
            // Gold is redrawn after every use-item reply, even one that dropped nothing.
            mPackageWndComp.RefreshGolds();
            // The gift popup opens only when at least one drop arrived.
            if (collects.Count > 0)
            {
                mPackageWndComp.OpenBoxGetGift(collects);
            }
        }
        else if (notification.ID == (int)EC2GProtocalID.E_REQ_Open_BoxN)
        {
            NGAckOpenBoxN msg = (NGAckOpenBoxN)notification.Body;
            List<ErrorCodeWnd.ItemCoinCollectInfo> collects = new List<ErrorCodeWnd.ItemCoinCollectInfo>();
            // Box drops are all given type 0, the same type as item drops.
            foreach (IdCount drop in msg.boxdroplist)
            {
                collects.Add(Collect(0, drop.id, drop.count));
            }
            if (collects.Count > 0)
            {
                mPackageWndComp.OpenBoxGetGift(collects);
            }
        }
    }

    private static ErrorCodeWnd.ItemCoinCollectInfo Collect(int type, uint tid, uint count)
    {
        ErrorCodeWnd.ItemCoinCollectInfo collect = new ErrorCodeWnd.ItemCoinCollectInfo();
        collect.type = type;
        collect.tid = tid;
        // The count is cast from uint to int; in the default unchecked context a value above
        // int.MaxValue becomes negative.
        collect.count = (int)count;
        return collect;
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // The component is stored here, and the null guard in HandleNotification depends on it
        // being set.
        mPackageWndComp = WndRootGameobject.GetComponent<PackageWndComponent>();
        PlayerBagProxy playerBagProxy = Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        mPackageWndComp.InitProxy(playerBagProxy);
        // The opener asks for the bag again; the lists are drawn when it has arrived.
        if (playerBagProxy.isRecvData)
        {
            mPackageWndComp.ShowItems();
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
