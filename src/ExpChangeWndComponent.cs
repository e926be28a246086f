using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;

/// <summary>
/// Exp exchange shop view: the exp the player has to spend, and one row per
/// SnowManProxy.m_expShopList entry with the item's name, its price and the count left; tapping a
/// row buys one.
/// </summary>
public class ExpChangeWndComponent : MonoBehaviour
{
    public GameObject m_close;
    public PUIWrapContent wrap;

    private List<Exchange> mShopList = new List<Exchange>();

    public void Init()
    {
        SnowManProxy proxy = Facade.Instance.RetrieveProxy(SnowManProxy.NAME) as SnowManProxy;
        mShopList = proxy.m_expShopList;
        PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Exp").text = proxy.ExpShopInfo != null ? proxy.ExpShopInfo.curExp.ToString() : "0";
        PublicFunction.SetPUIWrapContent(wrap, true, mShopList.Count, 1, null, InitItem);
    }

    /// <summary>
    /// A purchase is done: the shop info with the new counts is asked for again, and drawn when it
    /// comes (Init).
    /// </summary>
    public void BuySucceed()
    {
        SnowManProxy.SendReqExpShopInfo();
    }

    private void InitItem(GameObject item, int index)
    {
        Exchange exchange = mShopList[index];
        Item shopItem = DBStore.instance.getItem(exchange.ShopItemID);
        PublicFunction.GetComponentByLocalPath<UILabel>(item, "Name").text = shopItem != null ? Game.GetLanguageByKey(shopItem.ItemName) : string.Empty;
        PublicFunction.GetComponentByLocalPath<UILabel>(item, "Cost").text = exchange.CostValue.ToString();
        PublicFunction.GetComponentByLocalPath<UILabel>(item, "Count").text = exchange.Count.ToString();
        UIEventListener.Get(item).onClick = OnClickItem;
    }

    private void OnClickItem(GameObject go)
    {
        int index = wrap.GetIndex(go);
        if (index < 0 || index >= mShopList.Count)
            return;

        Exchange exchange = mShopList[index];
        if (exchange.Count <= 0)
            return;

        SnowManProxy.SendReqExpShoping((uint)exchange.ShopItemID, 1);
    }
}
