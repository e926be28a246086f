using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;

/// <summary>
/// Shop view of PlayerShopWnd for the shop PlayerShopWnd.mTypeSign picks: the shop's currency and
/// silver, one row per good of MallProxy's list (name, price, stock left, sold-out mark) and the
/// buy panel. The jade (mystic) shop counts down to its next refresh and refreshes by hand for its
/// cost; the other shops with a reset table reset their buy counts after a confirmation. MallProxy's
/// replies come back through PlayerShopWnd (EndInitData, ReturnOnClickBuyBack,
/// ReturnOnClickRefreshBack).
/// </summary>
public class HRSceneShopWndComponent : MonoBehaviour
{
    public GameObject closeBtn;
    public PUIWrapContent wrap;
    public UILabel mLabelShowGold;
    public UILabel mLabelShowSilver;
    // Countdown to the next refresh, or the reset text
    public UILabel mLabelRefresh;
    // Refresh (jade shop) or reset button, its cost in the child "Label"
    public GameObject mRefresh;
    // Buy panel (hidden until a good is chosen)
    public GameObject mPanelBuy;

    // Countdown of the jade shop, in seconds
    public float mLogictime = -1.0f;
    // The window that shows this view (PlayerShopWnd or a window under another name)
    public string mWndName = PlayerShopWnd.NAME;

    private List<Shopitem> mListShopData = new List<Shopitem>();
    private Shopitem mChooseItem;
    private int mChooseNum = 1;
    private int mMaxValue;

    private void Start()
    {
        mMaxValue = int.Parse(DBStore.instance.getRoleBase(105).Value);
        UIEventListener.Get(closeBtn).onClick = OnClickClose;
        UIEventListener.Get(mRefresh).onClick = OnClickRefresh;
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(mPanelBuy, "Add").gameObject).onClick = OnClickAdd;
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(mPanelBuy, "App").gameObject).onClick = OnClickApp;
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(mPanelBuy, "Yes").gameObject).onClick = OnClickYes;
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(mPanelBuy, "No").gameObject).onClick = OnClickNo;
        mPanelBuy.SetActive(false);
        RefreshGolds();
    }

    private void Update()
    {
        // The jade shop counts down while no list request is out; at zero it asks for the list.
        if (!HRSceneShopLegionWndComponent.SendSign && PlayerShopWnd.mTypeSign == (int)ShopType.JADE_SHOP && mLogictime >= 0.0f)
        {
            mLogictime -= Time.deltaTime;
            if (mLogictime >= 0.0f)
            {
                mLabelRefresh.text = string.Format(Game.GetLanguageByKey("ShopUI00000006"), PublicFunction.TransTimeSecondIntToString((int)mLogictime));
            }
            else
            {
                HRSceneShopLegionWndComponent.SendSign = true;
                MallProxy.SendShopRefreshFrag(1);
            }
        }
    }

    /// <summary>
    /// The shop's list has come: its goods, the refresh or reset button and the currencies.
    /// </summary>
    public void EndInitData()
    {
        mLogictime = MallProxy.mShopRefTime;
        mPanelBuy.SetActive(false);
        ShowGoods();
        ShowRefresh();
        RefreshGolds();
    }

    public void ReturnOnClickBuyBack()
    {
        ShowGoods();
        RefreshGolds();
    }

    public void ReturnOnClickRefreshBack()
    {
        EndInitData();
    }

    public void RefreshGolds()
    {
        PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        mLabelShowGold.text = string.Format("[b]{0}", ErrorCodeWnd.PlayerInfoCoinCount(ShopCoin(PlayerShopWnd.mTypeSign)));
        mLabelShowSilver.text = string.Format("[b]{0}", proxy.playerBaseInfo.silver);
    }

    /// <summary>
    /// The currency a shop type sells for, as the legion shop view shows it.
    /// </summary>
    private static int ShopCoin(int type)
    {
        switch (type)
        {
            case (int)ShopType.JADE_SHOP:
                return (int)PlayerProxy.CoinType.JADE;
            case (int)ShopType.HONOUR_SHOP:
                return (int)PlayerProxy.CoinType.HONOUR;
            case (int)ShopType.EXPLOIT_SHOP:
                return (int)PlayerProxy.CoinType.EXPLOIT;
            case (int)ShopType.NC_SHOP:
                return (int)PlayerProxy.CoinType.NATION_CONTRIBUTE;
            case 7:
                return (int)PlayerProxy.CoinType.HEROMOENY;
            case (int)ShopType.DIAMOND_SHOP:
                return (int)PlayerProxy.CoinType.DIAMOND;
            default:
                return (int)PlayerProxy.CoinType.GONG;
        }
    }

    private void ShowGoods()
    {
        mListShopData = MallProxy.GetListShopDatas(PlayerShopWnd.mTypeSign);
        PublicFunction.SetPUIWrapContent(wrap, false, mListShopData.Count, PUIWrapContent.ShowType.UpDown, null, InitItem, wrap.first);
    }

    private void InitItem(GameObject item, int index)
    {
        Shopitem data = mListShopData[index];
        Item itemInfo = DBStore.instance.getItem(data.ShopItemID);
        UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(item, "Name");
        name.text = string.Format("[b]{0}", itemInfo != null ? Game.GetLanguageByKey(itemInfo.ItemName) : data.ShopItemID.ToString());
        PlayerShopWnd.AddColourWithLabel(name, data.ShopItemID);
        PublicFunction.GetComponentByLocalPath<UISprite>(item, "PriceType").spriteName = DBStore.instance.getCoin(data.CostValue[0]).CoinIcon;
        PublicFunction.GetComponentByLocalPath<UILabel>(item, "Price").text = string.Format("[b]{0}", data.CostValue[1]);
        PublicFunction.GetComponentByLocalPath<UILabel>(item, "Stock").text = string.Format("[b]" + Game.GetLanguageByKey("ShopUI00000007"), data.Count);
        PublicFunction.GetComponentByLocalPath<Transform>(item, "HasNone").gameObject.SetActive(data.Count <= 0);
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(item, "Buy").gameObject).onClick = OnClickBuy;
    }

    private void ShowRefresh()
    {
        UILabel costLabel = PublicFunction.GetComponentByLocalPath<UILabel>(mRefresh, "Label");
        MallProxy mallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
        if (PlayerShopWnd.mTypeSign == (int)ShopType.JADE_SHOP)
        {
            mRefresh.SetActive(true);
            int cost = JadeRefreshCost(mallProxy);
            costLabel.text = cost > 0 ? string.Format(Game.GetLanguageByKey("ShopUI00000012"), cost) : Game.GetLanguageByKey("LingKai1015063");
        }
        else if (HasReset(PlayerShopWnd.mTypeSign))
        {
            mRefresh.SetActive(true);
            mLabelRefresh.text = Game.GetLanguageByKey("ShopUI00000018");
            costLabel.text = Game.GetLanguageByKey("LingKai1015042");
        }
        else
        {
            mRefresh.SetActive(false);
            mLabelRefresh.text = string.Empty;
        }
    }

    /// <summary>
    /// Diamonds the next hand refresh of the jade shop costs (MysticshopRefreshCost by the number
    /// of refreshes used, the fifteenth price from then on); 0 is free.
    /// </summary>
    private static int JadeRefreshCost(MallProxy mallProxy)
    {
        int haveTime = Mathf.Min(mallProxy.mHaveReftimeNum, 14);
        if (DBStore.instance.MysticshopRefreshCostDic().ContainsKey(haveTime + 1))
        {
            return DBStore.instance.MysticshopRefreshCostDic()[haveTime + 1].Cost;
        }
        return 0;
    }

    /// <summary>
    /// The shops whose buy counts can be reset (the ShopReset table).
    /// </summary>
    private static bool HasReset(int type)
    {
        return type != (int)ShopType.DIAMOND_SHOP && type != (int)ShopType.JADE_SHOP && type != 7;
    }

    private void OnClickClose(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(mWndName, false);
    }

    private void OnClickBuy(GameObject obj)
    {
        int index = wrap.GetIndex(obj);
        if (index < 0 || index >= mListShopData.Count)
            return;

        mChooseItem = mListShopData[index];
        // Goods with no stock left open no buy panel.
        if (mChooseItem.Count <= 0)
        {
            Game.GetAudioManager().PlayUIAudio(1002);
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        Item itemInfo = DBStore.instance.getItem(mChooseItem.ShopItemID);
        mPanelBuy.SetActive(true);
        UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(mPanelBuy, "Name");
        name.text = string.Format("[b]{0}", itemInfo != null ? Game.GetLanguageByKey(itemInfo.ItemName) : mChooseItem.ShopItemID.ToString());
        PlayerShopWnd.AddColourWithLabel(name, mChooseItem.ShopItemID);
        PublicFunction.GetComponentByLocalPath<UILabel>(mPanelBuy, "Have").text = string.Format(Game.GetLanguageByKey("ShopUI00000009"), bagProxy.GetItemNum((uint)mChooseItem.ShopItemID));
        PublicFunction.GetComponentByLocalPath<UILabel>(mPanelBuy, "Stock").text = string.Format("[b]{0}{1}", Game.GetLanguageByKey("Code1000019"), mChooseItem.Count);
        mChooseNum = 1;
        ShowChooseNum();
    }

    private void ShowChooseNum()
    {
        PublicFunction.GetComponentByLocalPath<UILabel>(mPanelBuy, "Count").text = string.Format("[b]{0}", mChooseNum);
        PublicFunction.GetComponentByLocalPath<UILabel>(mPanelBuy, "Price").text = string.Format("[b]{0}", mChooseItem.CostValue[1] * mChooseNum);
    }

    private void OnClickAdd(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        mChooseNum = Mathf.Min(mChooseNum + 1, mChooseItem.Count);
        ShowChooseNum();
    }

    private void OnClickApp(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        mChooseNum = Mathf.Max(mChooseNum - 1, 1);
        ShowChooseNum();
    }

    private void OnClickNo(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        mPanelBuy.SetActive(false);
    }

    /// <summary>
    /// The VIP or role level the good asks for, then the currency for the chosen count; a failed
    /// check shows its tip (ErrorCodeWnd) and sends nothing.
    /// </summary>
    private void OnClickYes(GameObject obj)
    {
        mPanelBuy.SetActive(false);
        if (mChooseItem.Limit != null && mChooseItem.Limit.Count > 1)
        {
            if (mChooseItem.Limit[0] == (int)PropertyType.COND_VIPLEVEL
                && !ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_VIP_LEVEL, mChooseItem.Limit[1]))
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                return;
            }
            if (mChooseItem.Limit[0] == (int)PropertyType.COND_ROLE_LEVEL
                && !ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_LEVEL, mChooseItem.Limit[1]))
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                return;
            }
        }
        if (!ErrorCodeWnd.PlayerInfoCoin(mChooseItem.CostValue[0], mChooseItem.CostValue[1] * mChooseNum))
        {
            Game.GetAudioManager().PlayUIAudio(1002);
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1003);
        MallProxy.SendShopingFrag(mChooseItem.ShopItemID, mChooseNum, obj, ErrorCodeWnd.POSANCHOR.RIGHT);
    }

    private void OnClickRefresh(GameObject obj)
    {
        MallProxy mallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
        if (PlayerShopWnd.mTypeSign == (int)ShopType.JADE_SHOP)
        {
            int cost = JadeRefreshCost(mallProxy);
            if (cost > 0 && !ErrorCodeWnd.PlayerInfoCoin((int)PlayerProxy.CoinType.DIAMOND, cost))
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                return;
            }
            Game.GetAudioManager().PlayUIAudio(1001);
            MallProxy.isUseLing = false;
            MallProxy.SendShopRefreshFrag(2);
            return;
        }
        // A reset is refused until a list reply shows goods already bought.
        if (!MallProxy.pMainShopR)
        {
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("Code1000005"));
            Game.GetAudioManager().PlayUIAudio(1002);
            return;
        }
        int resetCost = 0;
        foreach (ShopReset reset in DBStore.instance.ShopResetDic().Values)
        {
            if (reset.ShopID == PlayerShopWnd.mTypeSign && reset.ResetTime == mallProxy.mHaveReftimeNum + 1)
            {
                resetCost = reset.CostType[1];
            }
        }
        if (mMaxValue - mallProxy.mHaveReftimeNum > 0)
        {
            ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("LingKai1015043"), resetCost, mMaxValue - mallProxy.mHaveReftimeNum, mMaxValue),
                                                   mallProxy.SendResetShopBuyCount, (ErrorCodeWnd.Callback)null);
        }
        else
        {
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("LingKai1015044"), null, false);
        }
    }
}
