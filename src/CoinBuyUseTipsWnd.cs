/*
 * Window with two CoinBuyUseTipsWndComponent panels, mItemCoinGetWndComp and mGoldBuyWndComp,
 * found by GameObject name prefix when it opens. The Coin passed as transData picks which panel is
 * shown. Notifications with the listed IDs later refresh a panel, either from a buy
 * acknowledgement or from the player's base info. Both panel fields may be null until OnOpen runs,
 * so every handler checks them first.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;
using SanGuo.DB;

public class CoinBuyUseTipsWnd : BaseWnd
{
    /// <summary>
    /// Returned by ListNotificationInterests, so only these IDs reach HandleNotification; an ID
    /// added here also needs its own branch below.
    /// </summary>
    private List<int> mListNotification = new List<int> { 46082, 46084, 53250, 25121, 25118, 25119 };
    private CoinBuyUseTipsWndComponent mItemCoinGetWndComp;
    private CoinBuyUseTipsWndComponent mGoldBuyWndComp;

    public static string NAME = "CoinBuyUseTipsWnd";
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        if (notification.ID == 46082 || notification.ID == 46084)//卖出
        {
            if (mItemCoinGetWndComp != null)
            {
                mItemCoinGetWndComp.RefreshUse();
            }
        }
        if (notification.ID == 53250)//购买
        {
            // A buy acknowledgement with consumableType 3 refreshes the copper-coin panel; any
            // other type refreshes the item panel and then its player info.
            SanGuo.Protocol.NGAckBuyConsumable packets = (SanGuo.Protocol.NGAckBuyConsumable)notification.Body;
            if (packets.consumableType == 3)
            {
                //购买铜钱
                if(mGoldBuyWndComp!=null)
                {
                    mGoldBuyWndComp.RefreshBuy(packets);
                }
            }
            else
            {
                if (mItemCoinGetWndComp != null)
                {
                    mItemCoinGetWndComp.RefreshBuy(packets);
                    PlayerProxy proxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    mItemCoinGetWndComp.ReFresh(proxy.playerBaseInfo);
                }
            }
        }
        if (notification.ID == 25121 || notification.ID == 25118 || notification.ID == 25119)
        {
            if (mItemCoinGetWndComp != null)
            {
                PlayerProxy proxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                mItemCoinGetWndComp.ReFresh(proxy.playerBaseInfo);
            }
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // Passing true includes inactive panels; if several names share a prefix, the last one
        // found wins.
        foreach (CoinBuyUseTipsWndComponent box in WndRootGameobject.GetComponentsInChildren<CoinBuyUseTipsWndComponent>(true))
        {
            
            if (box.gameObject.name.StartsWith("CoinBuyUseTips"))
            {
                mItemCoinGetWndComp = box;
            }
            if (box.gameObject.name.StartsWith("BuyCopperCoinTips"))
            {
                mGoldBuyWndComp = box;
            }
        }
        // Runs only when no BuyCopperCoinTips panel turned up in the search; both panels are then
        // hidden so the transData branch below turns on just one.
        if (mGoldBuyWndComp == null)
        {
            // Not found under a placeholder of a prefab that is not shipped: Find gives the panels it held.
            mItemCoinGetWndComp = WndRootGameobject.transform.Find("CoinBuyUseTips").GetComponent<CoinBuyUseTipsWndComponent>();
            mGoldBuyWndComp = WndRootGameobject.transform.Find("BuyCopperCoinTips").GetComponent<CoinBuyUseTipsWndComponent>();
            mItemCoinGetWndComp.gameObject.SetActive(false);
            mGoldBuyWndComp.gameObject.SetActive(false);
        }
        if (transData != null)
        {
            // A non-Coin transData makes this cast throw. A Coin with ID 2 opens the copper-coin
            // panel, and any other ID refreshes and opens the item panel.
            Coin coin = (Coin)transData;
            if (coin != null)
            {
                if (coin.ID == 2)
                {
                    mGoldBuyWndComp.gameObject.SetActive(true);
                    mGoldBuyWndComp.Show(coin);
                }
                else
                {
                    PlayerProxy proxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    mItemCoinGetWndComp.ReFresh(proxy.playerBaseInfo);
                    mItemCoinGetWndComp.Show(coin);
                    mItemCoinGetWndComp.gameObject.SetActive(true);
                }
            }
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

}
