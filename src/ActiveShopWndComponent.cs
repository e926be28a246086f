using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;

/// <summary>
/// Discount shop view: one ActiveShopItem row per item of ActiveShopProxy.mShopInfo; tapping a row
/// opens the buy panel, which records the bought count in buyCount.
/// </summary>
public class ActiveShopWndComponent : MonoBehaviour
{
    public GameObject m_close;
    public PUIWrapContent wrap;
    public ActiveShopBuyWnd buyWnd;

    public int buyCount;

    private List<NGTActiveShop> mItemList = new List<NGTActiveShop>();

    public void Init()
    {
        ActiveShopProxy proxy = Facade.Instance.RetrieveProxy(ActiveShopProxy.NAME) as ActiveShopProxy;
        mItemList = proxy.mShopInfo != null ? proxy.mShopInfo.itemList : new List<NGTActiveShop>();
        buyWnd.gameObject.SetActive(false);
        PublicFunction.SetPUIWrapContent(wrap, true, mItemList.Count, 1, null, InitItem);
    }

    /// <summary>
    /// The shop info that came with the purchase is drawn again and the buy panel closes.
    /// </summary>
    public void BuySucceed()
    {
        Init();
    }

    private void InitItem(GameObject item, int index)
    {
        item.GetComponent<ActiveShopItem>().Init(index, mItemList[index]);
        UIEventListener.Get(item).onClick = OnClickItem;
    }

    private void OnClickItem(GameObject go)
    {
        ActiveShopItem item = go.GetComponent<ActiveShopItem>();
        if (item == null || item.itemIndex >= mItemList.Count)
            return;

        Game.GetAudioManager().PlayUIAudio(1001);
        buyWnd.gameObject.SetActive(true);
        buyWnd.activeShopWndComponent = this;
        buyWnd.Init(mItemList[item.itemIndex]);
    }
}
