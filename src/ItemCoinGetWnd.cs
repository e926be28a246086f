/*
 * Shows what the player just received. OnOpen casts transData to ErrorCodeWnd.ItemCoinGetInfo and
 * uses its isItem flag to choose item display or coin display on ItemGetWndComponent. OnRefresh
 * passes refreshes on to the same component.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

public class ItemCoinGetWnd : BaseWnd {
    public static string NAME = "ItemCoinGetWnd";

    private ItemGetWndComponent mItemCoinGetWndComp;

    private List<int> mListNotification = new List<int>();

    public ItemCoinGetWnd() : base(NAME) {
    }

    public override IList<int> ListNotificationInterests() {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification) {
    }

    public override void OnRefresh() {
        base.OnRefresh();
        // The component is null until the first OnOpen, so a refresh before that is skipped.
        if (mItemCoinGetWndComp != null) {
            mItemCoinGetWndComp.OnRefresh();
        }
    }

    protected override void OnOpen(object transData) {
        base.OnOpen(transData);
        mItemCoinGetWndComp = WndRootGameobject.GetComponent<ItemGetWndComponent>();
        if (transData != null) {
            // An explicit cast, so transData of another type throws InvalidCastException.
            ErrorCodeWnd.ItemCoinGetInfo coinGetInfo = (ErrorCodeWnd.ItemCoinGetInfo)transData;
            if (coinGetInfo != null) {
                if (coinGetInfo.isItem) {
                    if (mItemCoinGetWndComp != null) {
                        mItemCoinGetWndComp.ShowItemGetInfo(coinGetInfo.item);
                    }
                }
                else {
                    if (mItemCoinGetWndComp != null) {
                        mItemCoinGetWndComp.ShowGetCoinInfo(coinGetInfo.coin);
                    }
                }
            }
        }
    }

    protected override void OnClose() {
        base.OnClose();
    }
}
