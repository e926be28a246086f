using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

/// <summary>
/// Recycling view. The tabs heroBtn, fragBtn and itemBtn list what RecyclingProxy offers for
/// recycling (GetRecyclingListData 1 heroes, 2 fragments, 3 items) with its count and value; a
/// tapped row is chosen or let go, and sellBtn sends the chosen ones. When the server has taken
/// them, PlayerRecyclingTIPWnd lists what they gave (the items' RecycleItem), the list and the
/// currencies are drawn again. mListRecycling holds the heroes offered for recycling and NowHeroId
/// the index of the one a tip window is showing. The currency labels follow the player's silver
/// and diamonds; mBigBlackBand covers the view while a tip window is up.
/// </summary>
public class HRSceneRecyclingWndComponent : MonoBehaviour
{
    public static int NowHeroId = 0;
    public static List<RecruitHero> mListRecycling = new List<RecruitHero>();

    public GameObject mBigBlackBand;
    public UILabel silverLabel;
    public UILabel diamondLabel;

    public GameObject heroBtn;
    public GameObject fragBtn;
    public GameObject itemBtn;
    public GameObject sellBtn;
    public PUIWrapContent wrap;

    private int mType = 3;
    private List<Shopitem> mListData = new List<Shopitem>();
    private List<int> mChoose = new List<int>();
    private List<HeroBaseInfo.RecycleItem> mGains = new List<HeroBaseInfo.RecycleItem>();

    void Start()
    {
        UIEventListener.Get(heroBtn).onClick = OnClickType;
        UIEventListener.Get(fragBtn).onClick = OnClickType;
        UIEventListener.Get(itemBtn).onClick = OnClickType;
        UIEventListener.Get(sellBtn).onClick = OnClickSell;
        UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "CloseBtn").gameObject).onClick = OnClickClose;
        RefreshGolds();
        ShowList(mType);
    }

    /// <summary>
    /// Back from the item (1) or hero (2) tip window: the cover goes and the currencies are redrawn.
    /// </summary>
    public void OnClickRecyclingBack(int type)
    {
        mBigBlackBand.SetActive(false);
        RefreshGolds();
    }

    /// <summary>
    /// An equipment recycling is done: the currencies it gave are shown.
    /// </summary>
    public void AckEquipRecycle()
    {
        RefreshGolds();
    }

    public void RefreshGolds()
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        silverLabel.text = string.Format("[b]{0}", playerProxy.playerBaseInfo.silver);
        diamondLabel.text = string.Format("[b]{0}", playerProxy.playerBaseInfo.diamond);
    }

    /// <summary>
    /// The server has taken the chosen goods: what they gave is shown, and the list is drawn again.
    /// </summary>
    public void AckRecycling()
    {
        RecyclingProxy proxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
        proxy.mRecyclingGoodsList.Clear();
        proxy.mRecyclingGoodsList.AddRange(mGains);
        proxy.mRecyclingGoodsTips = Game.GetLanguageByKey("CampWar00000010");
        mGains = new List<HeroBaseInfo.RecycleItem>();
        Game.GetUIManager().OpenWnd(PlayerRecyclingTIPWnd.NAME, true, false, null, EUILayer.MaxLayer);
        ShowList(mType);
        RefreshGolds();
    }

    /// <summary>
    /// The bag changed: the list of the tab is drawn again.
    /// </summary>
    public void RefreshList()
    {
        ShowList(mType);
    }

    private void ShowList(int type)
    {
        mType = type;
        RecyclingProxy proxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
        mListData = proxy.GetRecyclingListData(type);
        mChoose.Clear();
        if (type == 1)
        {
            HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            mListRecycling.Clear();
            foreach (Shopitem data in mListData)
            {
                mListRecycling.Add(heroProxy.GetRecruitHero((ulong)data.ID));
            }
        }
        PublicFunction.SetPUIWrapContent(wrap, true, mListData.Count, PUIWrapContent.ShowType.UpDown, null, InitItem);
    }

    private void InitItem(GameObject item, int index)
    {
        Shopitem data = mListData[index];
        if (mType == 1)
        {
            RecruitHero hero = mListRecycling[index];
            PublicFunction.GetComponentByLocalPath<UILabel>(item, "Name").text = hero != null ? Game.GetLanguageByKey(hero.NAMEID) : data.ID.ToString();
            PublicFunction.GetComponentByLocalPath<UILabel>(item, "Count").text = string.Format("Lv.{0}", data.Count);
            PublicFunction.GetComponentByLocalPath<UILabel>(item, "Value").text = data.ShopID.ToString();
        }
        else
        {
            PlayerBagTipWnd.ShowGoods(item, data.ShopItemID, data.Count);
            PublicFunction.GetComponentByLocalPath<UILabel>(item, "Value").text = (data.ShopID * data.Count).ToString();
        }
        PublicFunction.GetComponentByLocalPath<Transform>(item, "Choose").gameObject.SetActive(mChoose.Contains(index));
        UIEventListener.Get(item).onClick = OnClickItem;
    }

    private void OnClickType(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        ShowList(obj == heroBtn ? 1 : (obj == fragBtn ? 2 : 3));
    }

    private void OnClickItem(GameObject obj)
    {
        int index = wrap.GetIndex(obj);
        if (index < 0 || index >= mListData.Count)
            return;

        Game.GetAudioManager().PlayUIAudio(1001);
        if (!mChoose.Remove(index))
        {
            mChoose.Add(index);
        }
        wrap.RefreshList();
    }

    /// <summary>
    /// Sends the chosen heroes, or the whole count of each chosen fragment or item; with none
    /// chosen nothing is sent.
    /// </summary>
    private void OnClickSell(GameObject obj)
    {
        if (mChoose.Count == 0)
        {
            Game.GetAudioManager().PlayUIAudio(1002);
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        List<NGAckShopItems> sells = new List<NGAckShopItems>();
        mGains = new List<HeroBaseInfo.RecycleItem>();
        foreach (int index in mChoose)
        {
            Shopitem data = mListData[index];
            NGAckShopItems sell = new NGAckShopItems();
            sell.unItemID = (uint)data.ID;
            sell.nBuyCount = (uint)data.Count;
            sells.Add(sell);
            Item itemInfo = mType == 1 ? null : DBStore.instance.getItem(data.ShopItemID);
            if (itemInfo != null)
            {
                foreach (IDCount gain in itemInfo.RecycleItem)
                {
                    HeroBaseInfo.RecycleItem got = new HeroBaseInfo.RecycleItem();
                    got.tid = gain.id;
                    got.count = gain.count * data.Count;
                    mGains.Add(got);
                }
            }
        }
        RecyclingProxy proxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
        if (mType == 1)
        {
            proxy.SendRecyclingDatas(sells);
        }
        else
        {
            proxy.SendGetDayRecyclingDatas(sells);
        }
    }

    private void OnClickClose(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(PlayerRecyclingWnd.NAME);
    }
}
