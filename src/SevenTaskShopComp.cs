/*
 * Shows one day's gift bundle in the seven-day event window and handles buying it. Init looks up
 * the shop row for the day and purchase count, fills the price labels and rebuilds the item grid
 * through ShowIcon. It then sets the buy button to bought, buyable or VIP-locked. onClickGet
 * records the diamond spend, sends the buy request and sets ShowFly so that the next Init plays
 * pop-in tweens. After a purchase, showGetReward sends the bought items' grid positions for a
 * collect animation, and its end callback makes SevenTaskWndComponent call Init again through
 * RefreshShopState.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Patterns;

public class SevenTaskShopComp : MonoBehaviour
{
    public UIGrid m_grid;
    public UILabel m_showPrice;
    public UILabel m_price;
    public UISprite m_priceSpr1;
    public UISprite m_priceSpr2;
    public GameObject m_item;
    public GameObject m_get;
    /// <summary>
    /// Day shown by this panel, kept for the purchase-count lookup in showGetReward and for the buy
    /// request.
    /// </summary>
    private uint mday = 0;
    private SevenTaskWndComponent taskComp;
    /// <summary>
    /// Amount from Price[1] of the row on display, passed as the diamond spend when the button is
    /// clicked.
    /// </summary>
    private int buyCost;
    /// <summary>
    /// Set by onClickGet and cleared at the end of the next Init, so the pop animation plays only
    /// on the first redraw after a buy.
    /// </summary>
    private bool ShowFly = false;
    /// <summary>
    /// bugcount is how many times this day's bundle has been bought; the row index used is
    /// bugcount+1, for example 0 shows row 1 as buyable and 1 shows row 2 as buyable.
    /// </summary>
    public void Init(int day, int bugcount,SevenTaskWndComponent taskcomp)
    {
        bool isGet = false;
        // With both rows bought there is no row 3 to offer, so the count drops to 1 and row 2 is
        // shown again, marked as bought and without animation.
        if (bugcount == 2)
        {
            isGet = true;
            bugcount--;
            ShowFly = false;
        }
        if (bugcount == 1 && ShowFly)
        {
            gameObject.GetComponent<TweenColor>().PlayForward();
        }
        taskComp = taskcomp;
        mday = (uint)day;
        SevenDayShop sdb = DBStore.instance.getSevenDayShopbyDayAndIndex(day,bugcount+1);
        if (sdb != null)
        {
            // Price[0] holds the coin id and Price[1] the amount; ShowPrice[1] is read from the
            // same position.
            int showPrice = sdb.ShowPrice[1];
            int price = sdb.Price[1];
            m_showPrice.text = "[b]" + showPrice.ToString();
            m_price.text = "[b]" +  price.ToString();
            buyCost = price;

			int coinID = sdb.Price[0];
            Coin coinDB = DBStore.instance.getCoin(coinID);
            if (coinDB != null)
            {
                m_priceSpr1.spriteName = coinDB.CoinIcon;
                m_priceSpr2.spriteName = coinDB.CoinIcon;
                
            }
        }

        // DestroyImmediate removes the old items at once, so Reposition below lays out only the
        // new ones; if sdb is null the grid is left empty.
        BetterList<Transform> children = m_grid.GetChildList();
        foreach (Transform child in children)
        {
            DestroyImmediate(child.gameObject);
        }

        // sdb is read here only when the lookup above found a row.
        for (int i = 0; sdb != null && i < sdb.Item.Count; i++)
        {
            GameObject obj = Instantiate(m_item) as GameObject;
            obj.transform.parent = m_grid.transform;
            obj.transform.position = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.name = i.ToString();
            if (bugcount == 1 && ShowFly)
            {
                // Two tweens give an overshoot pop: the first grows the item from 0 to 1.2 over
                // 0.3s, and the second starts at 0.3s and settles it to 1.0 over 0.2s.
                // ignoreTimeScale keeps them running even when the time scale is zero.
                TweenScale tw1 = obj.AddComponent<TweenScale>();
                tw1.from = new Vector3(0, 0, 0);
                tw1.to = new Vector3(1.2f, 1.2f, 1.2f);
                tw1.duration = 0.3f;
                tw1.delay = 0.0f;
                tw1.ignoreTimeScale = true;

                TweenScale tw2 = obj.AddComponent<TweenScale>();
                tw2.from = new Vector3(1.2f, 1.2f, 1.2f);
                tw2.to = new Vector3(1.0f, 1.0f, 1.0f);
                tw2.duration = 0.2f;
                tw2.delay = 0.3f;
                tw2.ignoreTimeScale = true;
            }
            
            ShowIcon(obj, sdb.Item[i].id, IconType.ItemIcon,isGet,sdb.Item[i].count);
        }
        m_grid.Reposition();
        // The colour is reset to white first because a VIP lock on an earlier Init may have
        // darkened it.
        m_get.GetComponent<UISprite>().color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        if (isGet)
        {
            m_get.GetComponentInChildren<UILabel>().text = Game.GetLanguageByKey("Global00048");
            m_get.GetComponent<BoxCollider>().enabled = false;
            m_get.GetComponent<UISprite>().enabled = true;
        }
        else
        {
            m_get.GetComponentInChildren<UILabel>().text = Game.GetLanguageByKey("VipUI00000011");
            m_get.GetComponent<BoxCollider>().enabled = true;
            m_get.GetComponent<UISprite>().enabled = true;
            // The click handler is assigned only in the buyable state; otherwise the collider is
            // disabled and clicks do nothing.
            UIEventListener.Get(m_get).onClick = onClickGet;
        }

        // Runs after the bought/buyable setup and overrides the label, collider and colour
        // whenever the player's VIP level is below the row's requirement.
        if (sdb != null && sdb.RequiredVipLevel > 0)
        {
            PlayerProxy  playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy ;
            if (playerProxy.playerBaseInfo.vipLevel < sdb.RequiredVipLevel)
            {
                m_get.GetComponentInChildren<UILabel>().text = string.Format(Game.GetLanguageByKey("LingKai1015026"), sdb.RequiredVipLevel);
                m_get.GetComponent<BoxCollider>().enabled = false;
                m_get.GetComponent<UISprite>().color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
            }
        }
        ShowFly = false;
    }

    /// <summary>
    /// heroId carries the shop item id here. A child already named IconPrefab(Clone) is handed to
    /// GetIconByKey for reuse, and every other child is destroyed; the rename further down keeps
    /// the icon findable on later calls.
    /// </summary>
    private void ShowIcon(GameObject iconPar, int heroId, IconType iconType,bool isGet,int count)
    {
        GameObject iconItemObj = null;
        Transform iconTm = iconPar.transform;
        bool isFirstIcon = false;
        for (int i = 0; i < iconTm.childCount; i++)
        { GameObject item = iconTm.GetChild(i).gameObject;
            if (item.name == "IconPrefab(Clone)")
            {
                iconItemObj = Game.GetResourceManager().GetIconByKey(item, heroId, iconType, 10, IconSize.Fine);   //构建图标
                isFirstIcon = true;
            } else {
                NGUITools.Destroy(item);
            }
        }
        // No reusable icon was found, so null is passed and the resource manager supplies one.
        if (!isFirstIcon) {
            iconItemObj = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 10, IconSize.Fine);   //构建图标
        }

        if (iconItemObj != null)
        {
            BoxCollider itemCollider = iconItemObj.GetComponent<BoxCollider>();
            if (itemCollider != null)
            {
                itemCollider.enabled = true;
            }
            UIEventListener.Get(iconItemObj).onClick = OnClickRewardIcon;     //为图片添加UI元素监视器并绑定OnClickRewardIcon回调函数

            Transform tran = iconItemObj.transform;
            tran.parent = iconPar.transform;
            tran.localPosition = Vector3.zero;
            tran.localRotation = Quaternion.identity;
            // The 0.8 scale matches the localScale that showGetReward gives the collect animation.
            tran.localScale = new Vector3(0.8f,0.8f,0.8f);
            iconItemObj.name = "IconPrefab(Clone)";
            UIIconManager iconManager = iconItemObj.GetComponent<UIIconManager>();

            if (iconManager != null)
            {
                iconManager.SetIconCount(count);
                // The cover is shown on every item of a bundle that has already been bought.
                iconManager.cover.gameObject.SetActive(isGet);
            } 
        }
    }
    /// <summary>
    /// Called through ShowBagAni after a purchase. The index is the purchase count, not count+1,
    /// because the count already includes the new buy: after the first buy the count is 1 and row 1
    /// is the bundle just bought. Counts above 2 are clamped to 2.
    /// </summary>
    public void showGetReward()
    {
        ErrorCodeWnd.ItemCoinCollect arg = new ErrorCodeWnd.ItemCoinCollect();
        arg.collects = new List<ErrorCodeWnd.ItemCoinCollectInfo>();
        arg.useItemPos = true;
        arg.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
        arg.playEndCallBack = this.PlayEndCallBackForTask;
        TaskProxy taskProxy = Facade.Instance.RetrieveProxy("TaskProxy") as TaskProxy;
        int purchaseCount = 0;
        // There is no break, so if several records match mday the last one wins.
        foreach (NGTBuyDay buyDay in taskProxy.sevenBaseInfo.haveBuyDay)
        {
            if (buyDay.taskID == mday)
            { 
                purchaseCount = (int)buyDay.count;
                if (purchaseCount >= 2)
                {
                    purchaseCount = 2;
                }
            }
        }

        SevenDayShop shop = DBStore.instance.getSevenDayShopbyDayAndIndex((int)mday, purchaseCount);
        if (shop != null)
        {
            for (int j = 0; j < shop.Item.Count; j++)
            {
                // Items with no Item row are skipped, but j still picks grid child j. This relies
                // on Init having built the grid in shop.Item order.
                Item itemDB = DBStore.instance.getItem(shop.Item[j].id);
                if (itemDB != null)
                {
                    ErrorCodeWnd.ItemCoinCollectInfo item = new ErrorCodeWnd.ItemCoinCollectInfo();
                    item.type = 0;
                    item.tid = (uint)shop.Item[j].id;
                    item.count = shop.Item[j].count;
                    item.pos = m_grid.GetChild(j).transform.position;
                    item.localScale = new Vector3(0.8f,0.8f, 0.8f);
                    arg.collects.Add(item);
                }
            }
        }
        // The listener plays the collect animation and then calls PlayEndCallBackForTask.
        Facade.Instance.SendNotification(NotifyDefine.ITEM_COIN_COLLECT_MSG, arg);
    }

    // 物品Icon上面的播放特效
    private void PlayEndCallBackForTask()
    {
        if (taskComp != null)
        {
            // Redraws the shop so that the new purchase count moves the panel to the next row or
            // to the bought state.
            taskComp.RefreshShopState();
        }
    }
    void onClickGet(GameObject obj)
    {
        PlayerProxy  playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy ;
        // The spend is recorded before the request goes out, using the cost and day stored by the
        // last Init.
        playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.SEVEN_GIFT_BUY, 1, buyCost,(int)mday);

        ShowFly = true;

        //请求购买
        TaskProxy taskProxy = Facade.Instance.RetrieveProxy("TaskProxy") as TaskProxy;
        taskProxy.SendReqBuySevenDayShop(mday);
    }
    void OnClickRewardIcon(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(SFX.GeneralButton);

        //if item
        if (go.GetComponent<UIIconManager>() != null && go.GetComponent<UIIconManager>().tid != 0)
        {
            VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (vipProxy != null)
            {
                vipProxy.OpenTipById(go.GetComponent<UIIconManager>().tid);
            }
        }
    }
}
