/*
 * Shows a list of goods taken from RecyclingProxy. OnOpen copies the proxy's list, sets the tip
 * text and, only when one is given, the button label. It points both buttons at one close handler
 * and sizes the wrap list to the copy's count. The wrap then calls InitItem for each visible row,
 * and InitItem fills the row through ShowGoods. ShowGoods, GoodsName and GoodsIconType depend only
 * on their arguments and the DB tables, so PlayerCampTurntableWnd reuses ShowGoods and GoodsName
 * for its own rows.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using SanGuo.DB;

/// <summary>
/// Items-got popup; the caller fills RecyclingProxy.mRecyclingGoodsList and its tip text first.
/// It lists each got item, coin or hero with its name and count under the tip text; the button
/// shows mRecyclingGoodsLabelText when the caller set one. Closing it runs PlayerBagProxy.mCallback
/// once.
/// </summary>
public class PlayerBagTipWnd : BaseWnd
{
    public static string NAME = "PlayerBagTipWnd";

    /// <summary>
    /// The list stays empty, so this window asks for no notifications and HandleNotification only
    /// defers to the base class.
    /// </summary>
    private List<int> mListNotification = new List<int>();
    private List<HeroBaseInfo.RecycleItem> mGoodsList = new List<HeroBaseInfo.RecycleItem>();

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
        RecyclingProxy proxy = Facade.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
        // The rows are drawn from this copy, so indices passed to InitItem stay valid even if the
        // proxy's list changes while the popup is open.
        mGoodsList = new List<HeroBaseInfo.RecycleItem>(proxy.mRecyclingGoodsList);
        PublicFunction.GetComponentByLocalPath<UILabel>(WndRootGameobject, "Tips").text = proxy.mRecyclingGoodsTips;
        GameObject sureBtn = PublicFunction.GetComponentByLocalPath<Transform>(WndRootGameobject, "SureBtn").gameObject;
        if (!string.IsNullOrEmpty(proxy.mRecyclingGoodsLabelText))
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(sureBtn, "Label").text = proxy.mRecyclingGoodsLabelText;
            // Cleared after use so a label set for one opening is not applied again by a later
            // opening that sets none.
            proxy.mRecyclingGoodsLabelText = null;
        }
        // The confirm and close buttons share OnClickClose, so the pending callback runs whichever
        // one is pressed.
        UIEventListener.Get(sureBtn).onClick = OnClickClose;
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(WndRootGameobject, "CloseBtn").gameObject).onClick = OnClickClose;

        PUIWrapContent wrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(WndRootGameobject, "wrap");
        // The row count equals the copy's count, so InitItem receives indices from 0 to Count-1;
        // an empty list draws no rows.
        PublicFunction.SetPUIWrapContent(wrap, true, mGoodsList.Count, PUIWrapContent.ShowType.UpDown, null, InitItem);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void InitItem(GameObject item, int index)
    {
        // Each row shows one entry of the copy: its table id and how many were gained.
        ShowGoods(item, mGoodsList[index].tid, mGoodsList[index].count);
    }

    private void OnClickClose(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME);
        // The static callback is read into a local and cleared before it runs, so it runs at most
        // once, and a callback that sets a new PlayerBagProxy.mCallback keeps that new one.
        ErrorCodeWnd.ItemCoinCollect.PlayEndCallBack callback = PlayerBagProxy.mCallback;
        PlayerBagProxy.mCallback = null;
        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Fills a goods row: its icon, its name in its quality colour and "x count".
    /// </summary>
    public static void ShowGoods(GameObject item, int tid, int count)
    {
        GameObject iconNode = PublicFunction.GetComponentByLocalPath<Transform>(item, "Icon").gameObject;
        Transform oldIcon = iconNode.transform.Find("BtnIcon");
        // An existing BtnIcon child is handed to GetIconByKey, so a reused row passes its old icon
        // instead of null.
        GameObject icon = Game.GetResourceManager().GetIconByKey(oldIcon != null ? oldIcon.gameObject : null, tid, GoodsIconType(tid), 8, IconSize.Fine);
        // The fixed name lets the next call on this row find this icon with Find("BtnIcon").
        icon.name = "BtnIcon";
        // Reparented under Icon and reset to zero position and unit scale, so the icon sits
        // centred in its slot whatever transform it came with.
        icon.transform.parent = iconNode.transform;
        icon.transform.localPosition = Vector3.zero;
        icon.transform.localScale = Vector3.one;
        PublicFunction.GetComponentByLocalPath<UILabel>(item, "Name").text = PlayerShopWnd.AddColourWithLabel(GoodsName(tid), tid);
        PublicFunction.GetComponentByLocalPath<UILabel>(item, "Count").text = "x" + count;
    }

    /// <summary>
    /// The name of an item, coin or hero id from its table, in the player's language.
    /// </summary>
    public static string GoodsName(int tid)
    {
        // The tables are checked in the order item, coin, hero, so an id found in several tables
        // takes the item name first.
        if (DBStore.instance.ItemDic().ContainsKey(tid))
        {
            return Game.GetLanguageByKey(DBStore.instance.ItemDic()[tid].ItemName);
        }
        if (DBStore.instance.CoinDic().ContainsKey(tid))
        {
            return Game.GetLanguageByKey(DBStore.instance.CoinDic()[tid].CoinName);
        }
        if (DBStore.instance.HeroDic().ContainsKey(tid))
        {
            return Game.GetLanguageByKey(DBStore.instance.HeroDic()[tid].NameID);
        }
        // An id found in no table shows as its number; for example tid 123 shows "123".
        return tid.ToString();
    }

    private static IconType GoodsIconType(int tid)
    {
        // Coin and hero icons are chosen only when the id is not in the item table, matching
        // GoodsName's order; any id in no table gets ItemIcon.
        if (!DBStore.instance.ItemDic().ContainsKey(tid) && DBStore.instance.CoinDic().ContainsKey(tid))
        {
            return IconType.CoinIcon;
        }
        if (!DBStore.instance.ItemDic().ContainsKey(tid) && DBStore.instance.HeroDic().ContainsKey(tid))
        {
            return IconType.HeroIcon;
        }
        return IconType.ItemIcon;
    }
}
