/*
 * Fills and wires the consume tip window, an NGUI panel with three layouts chosen by the data's
 * type: a main cost list, a hero star panel with growth values and costs, or an item list. Init
 * stores the data, hooks the buttons, then activates one layout and fills its labels and grid.
 * Cost rows are cloned from a template and coloured by whether the player holds enough coins or
 * items. Pressing confirm rechecks those costs for the non-item layouts, closes the window and
 * hands control to VIPProxy.WhenClickYes; the cancel button calls WhenClickNo, and the close
 * sprite only closes the window.
 */
using UnityEngine;
using System.Collections.Generic;

using CALNEREN.Patterns;


using DB = SanGuo.DB;

public class TipsConsumWndComponent : MonoBehaviour
{
    /// <summary>
    /// True shows both confirm and cancel buttons; false shows only confirm, centred.
    /// </summary>
    bool two;
    /// <summary>
    /// Points at the grid of the active layout; it must be assigned before the Show methods add
    /// rows to it.
    /// </summary>
    UIGrid grid;
    /// <summary>
    /// Kept so the button handlers can recheck the costs and read button label keys after Init
    /// returns.
    /// </summary>
    TipsConsumWnd.TipsConsumData mData;
    // Use this for initialization

    static UIEventListener.VoidDelegate wp;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// Runs once per window setup; the close sprite is only shown for the item layout.
    /// </summary>
    public void Init(TipsConsumWnd.TipsConsumData data)
    {
        Transform Consum = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "MainConsum");
        Transform HeroStar = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "HeroStar");
        Transform Item = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "MainItem");
		UISprite close = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject,"Close");
		
        // Both fields must be set before AddEvent, which reads two for the button layout and mData
        // for the labels and click checks.
        this.two = data.two;
        this.mData = data;
        this.AddEvent();
		
        // A type matching none of the three branches leaves the panels in whatever state the
        // prefab had.
        if (data.type == TipsConsumWnd.TipsConsumType.Main)
        {
            Consum.gameObject.SetActive(true);
            HeroStar.gameObject.SetActive(false);
            Item.gameObject.SetActive(false);
            this.MainTipsConsum(data);
			close.gameObject.SetActive(false);
        }
        else if (data.type == TipsConsumWnd.TipsConsumType.HeroStar)
        {
            Consum.gameObject.SetActive(false);
            HeroStar.gameObject.SetActive(true);
            Item.gameObject.SetActive(false);
			close.gameObject.SetActive(false);
            HeroStarTipsConsum(data);
        }
        else if (data.type == TipsConsumWnd.TipsConsumType.Item)
        {
            Consum.gameObject.SetActive(false);
            HeroStar.gameObject.SetActive(false);
            Item.gameObject.SetActive(true);
            this.TipsItem(data);
			close.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// The hero star layout shows title, text, an optional cost grid and the growth values for the
    /// hero whose id is passed in value1.
    /// </summary>
    void HeroStarTipsConsum(TipsConsumWnd.TipsConsumData data)
    {
        ShowHeroStarTips(data.name);
        ShowHeroStarText(data.test);
        // The grid is looked up before ShowHeroStarConsume, which parents its cloned rows to it.
        grid = PublicFunction.GetComponentByLocalPath<UIGrid>(this.gameObject, "HeroStar/GameObject/Grid");
        if (data.isShowConsum)
        {
            ShowHeroStarConsume(data.consum);
            grid.gameObject.SetActive(true);
        }
        else
        {
            grid.gameObject.SetActive(false);
        }
        HeroStarPropertyValue(data.value1);
    }
    /// <summary>
    /// Fills the four growth rows from the hero's current star row and the row for one star higher.
    /// </summary>
    void HeroStarPropertyValue(int heroID)
    {
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        List<Transform> goValue;
        goValue = new List<Transform>();
        goValue.Add(PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "HeroStar/Value/Grid/1"));
        goValue.Add(PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "HeroStar/Value/Grid/2"));
        goValue.Add(PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "HeroStar/Value/Grid/3"));
        goValue.Add(PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "HeroStar/Value/Grid/4"));
        // A hero the player has not recruited gets no growth values filled in.
        if (proxy.GetRecruitHero((ulong)heroID) != null)
        {
            SanGuo.DB.HeroStar heroStar = DB.DBStore.instance.getHeroStarbyHeroIDAndStar(heroID, proxy.GetRecruitHero((ulong)heroID).Star);
            SanGuo.DB.HeroStar heroStarAdd = DB.DBStore.instance.getHeroStarbyHeroIDAndStar(heroID, proxy.GetRecruitHero((ulong)heroID).Star + 1);
            // If either star row is missing, for example when no higher star exists, the growth
            // rows keep their previous text.
            if (heroStar != null && heroStarAdd != null)
            {
                HeroStarValue(goValue[0], CommonDefine.HeroProperty.HPGrowth, heroStar.HpGrowth, heroStarAdd.HpGrowth);
                // The second row shows magic attack growth when the next star's physical attack
                // growth is 0, and physical attack growth otherwise.
                if (heroStarAdd.PatkGrowth == 0)
                {
                    HeroStarValue(goValue[1], CommonDefine.HeroProperty.MATKGrowth, heroStar.MatkGrowth, heroStarAdd.MatkGrowth);
                }
                else
                {
                    HeroStarValue(goValue[1], CommonDefine.HeroProperty.ATKGrowth, heroStar.PatkGrowth, heroStarAdd.PatkGrowth);
                }
                HeroStarValue(goValue[2], CommonDefine.HeroProperty.DEFGrowth, heroStar.PdefGrowth, heroStarAdd.PdefGrowth);
                HeroStarValue(goValue[3], CommonDefine.HeroProperty.MDEFGrowth, heroStar.MdefGrowth, heroStarAdd.MdefGrowth);
            }
        }
    }
    /// <summary>
    /// Fills one growth row: the property name from the language table, the current value, and the
    /// gain to the next star.
    /// </summary>
    void HeroStarValue(Transform go, CommonDefine.HeroProperty name, int value, int addValue)
    {
        UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(go.gameObject, "Name");
        UILabel Value = PublicFunction.GetComponentByLocalPath<UILabel>(go.gameObject, "Value");
        UILabel addLabel = PublicFunction.GetComponentByLocalPath<UILabel>(go.gameObject, "AddValue");
        Name.text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)name).name);
        Value.text = string.Format("[b]{0}", CommonDefine.ShowPropertyGrowLabel(name, value));
        // The gain is the difference between the two displayed values, so displayed values of 12
        // and 15 show "+3"; [b] is NGUI's bold tag.
        addLabel.text = string.Format("[b]+{0}", (CommonDefine.ShowPropertyGrowLabel(name, addValue) - CommonDefine.ShowPropertyGrowLabel(name, value)));
    }
    /// <summary>
    /// The item layout always shows its grid, unlike the other two layouts, which hide it when
    /// isShowConsum is false.
    /// </summary>
    void TipsItem(TipsConsumWnd.TipsConsumData data)
    {
        this.ShowItemTips(data.name);
        UILabel textLabel = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "MainItem/Text");
        textLabel.text = string.Format("[b]{0}", data.test);
        grid = PublicFunction.GetComponentByLocalPath<UIGrid>(this.gameObject, "MainItem/GameObject/Grid");
        this.ShowItemList(data.consum);
        grid.gameObject.SetActive(true);
    }
    /// <summary>
    /// Builds one icon per entry at 0.8 scale with its count, then repositions the grid once after
    /// all are added.
    /// </summary>
    void ShowItemList(List<SanGuo.DB.IDCount> consume)
    {
        if (consume.Count > 0)
        {
            for (int i = 0; i < consume.Count; i++)
            {
                GameObject itemIconObject = Game.GetResourceManager().GetIconByKey(null, consume[i].id, IconType.ItemIcon, 10, IconSize.Thick);
                itemIconObject.transform.parent = grid.transform;
                itemIconObject.transform.localScale = Vector3.one * 0.8f;
                itemIconObject.transform.localPosition = Vector3.zero;
                itemIconObject.transform.GetComponent<UIIconManager>().SetItemNum(string.Format("[b]{0}", consume[i].count));
                // The item id is stored as the object name so MSGItem can read it back on click.
                itemIconObject.name = consume[i].id.ToString();
                UIEventListener.Get(itemIconObject).onClick = this.MSGItem;
            }
            grid.Reposition();
        }
    }
    /// <summary>
    /// Parses the clicked icon's name back to an item id and opens that item's tip through
    /// VIPProxy; nothing happens if the proxy is not registered.
    /// </summary>
    void MSGItem(GameObject go)
    {
        int id = int.Parse(go.name);
        VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        if (proxy != null)
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            proxy.OpenTipById(id);
        }
    }
    /// <summary>
    /// The main layout shows title, text and, when isShowConsum is set, the cost grid.
    /// </summary>
    void MainTipsConsum(TipsConsumWnd.TipsConsumData data)
    {
        ShowTips(data.name);
        ShowText(data.test);
        grid = PublicFunction.GetComponentByLocalPath<UIGrid>(this.gameObject, "MainConsum/GameObject/Grid");
        if (data.isShowConsum)
        {
            ShowConsume(data.consum);
            grid.gameObject.SetActive(true);
        }
        else
        {
            grid.gameObject.SetActive(false);
        }
    }

    void ShowHeroStarTips(string tips)
    {
        UILabel tipsLabel = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "HeroStar/Tip");
        tipsLabel.text = string.Format("[b]{0}", tips);
    }
    void ShowHeroStarText(string text)
    {
        UILabel textLabel = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "HeroStar/Text");
        textLabel.text = string.Format("[b]{0}", text);
    }
    void ShowTips(string tips)
    {
        UILabel tipsLabel = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "MainConsum/Tip");
        tipsLabel.text = string.Format("[b]{0}", tips);
    }
    void ShowItemTips(string tips)
    {
        UILabel tipsLabel = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "MainItem/Tip");
        tipsLabel.text = string.Format("[b]{0}", tips);
    }
    void ShowText(string text)
    {
        UILabel textLabel = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "MainConsum/Text");
        textLabel.text = string.Format("[b]{0}", text);
    }
    /// <summary>
    /// Clones the hidden MainConsum/Consume template once per cost entry into the grid, then
    /// repositions it once at the end.
    /// </summary>
    void ShowConsume(List<SanGuo.DB.IDCount> consume)
    {
        Transform consume1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "MainConsum/Consume");
        if (consume.Count > 0)
        {

            for (int i = 0; i < consume.Count; i++)
            {
                // The clone is activated because the template itself is kept hidden as the source.
                GameObject create = Instantiate(consume1.gameObject) as GameObject;
                create.transform.parent = grid.transform;
                create.transform.transform.localScale = Vector3.one;
                create.SetActive(true);
                UISprite Icon = PublicFunction.GetComponentByLocalPath<UISprite>(create, "Icon");
                UILabel Sum = PublicFunction.GetComponentByLocalPath<UILabel>(create, "Sum");
                // Coins are matched before items; an id found in neither table gets a row with the
                // template's icon and text unchanged.
                if (DB.DBStore.instance.CoinDic().ContainsKey(consume[i].id))
                {
                    Icon.spriteName = DB.DBStore.instance.getCoin(consume[i].id).CoinIcon;
                    if (ErrorCodeWnd.PlayerInfoCoin(consume[i].id, consume[i].count, true))
                    {
                        // Dark brown when the coin check passes, red when it fails; items below
                        // use the same two colours.
                        Sum.color = new Color32(99, 73, 41, 255);
                    }
                    else
                    {
                        Sum.color = new Color32(216, 0, 8, 255);
                    }
                    Sum.text = string.Format("[b]X{0}", consume[i].count);
                }
                else if (DB.DBStore.instance.ItemDic().ContainsKey(consume[i].id))
                {
                    SanGuo.DB.Item itemDB = DB.DBStore.instance.getItem(consume[i].id);
                    if (itemDB.ItemType == (int)PlayerBagProxy.BagItemType.HERO_FRAG)
                    {
                        // Hero fragments share one fixed sprite and skip the atlas lookup.
                        Icon.spriteName = "SG_UI_BBag_SPK1";
                    }
                    else if (Game.GetResourceManager().GetIconAtlasByKey(itemDB.ItemIcon) != null)
                    {
                        // If the atlas lookup returns null, the template's sprite stays on the
                        // row.
                        Icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(itemDB.ItemIcon);
                        Icon.spriteName = itemDB.ItemIcon;
                    }
                    if (ErrorCodeWnd.playerBagCheckJudge(consume[i].id, consume[i].count))
                    {
                        Sum.color = new Color32(99, 73, 41, 255);
                    }
                    else
                    {
                        Sum.color = new Color32(216, 0, 8, 255);
                    }
                    Sum.text = string.Format("[b]X{0}", consume[i].count);
                }
            }
            grid.Reposition();
        }
    }
    /// <summary>
    /// Same steps as ShowConsume, but clones the HeroStar/Consume template so rows follow the hero
    /// star layout.
    /// </summary>
    void ShowHeroStarConsume(List<SanGuo.DB.IDCount> consume)
    {
        Transform consume1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "HeroStar/Consume");
        if (consume.Count > 0)
        {

            for (int i = 0; i < consume.Count; i++)
            {
                GameObject create = Instantiate(consume1.gameObject) as GameObject;
                create.transform.parent = grid.transform;
                create.transform.transform.localScale = Vector3.one;
                create.SetActive(true);
                UISprite Icon = PublicFunction.GetComponentByLocalPath<UISprite>(create, "Icon");
                UILabel Sum = PublicFunction.GetComponentByLocalPath<UILabel>(create, "Sum");
                if (DB.DBStore.instance.CoinDic().ContainsKey(consume[i].id))
                {
                    Icon.spriteName = DB.DBStore.instance.getCoin(consume[i].id).CoinIcon;
                    if (ErrorCodeWnd.PlayerInfoCoin(consume[i].id, consume[i].count, true))
                    {
                        Sum.color = new Color32(99, 73, 41, 255);
                    }
                    else
                    {
                        Sum.color = new Color32(216, 0, 8, 255);
                    }
                    Sum.text = string.Format("[b]X{0}", consume[i].count);
                }
                else if (DB.DBStore.instance.ItemDic().ContainsKey(consume[i].id))
                {
                    SanGuo.DB.Item itemDB = DB.DBStore.instance.getItem(consume[i].id);
                    if (itemDB.ItemType == (int)PlayerBagProxy.BagItemType.HERO_FRAG)
                    {
                        Icon.spriteName = "SG_UI_BBag_SPK1";
                    }
                    else if (Game.GetResourceManager().GetIconAtlasByKey(itemDB.ItemIcon) != null)
                    {
                        Icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(itemDB.ItemIcon);
                        Icon.spriteName = itemDB.ItemIcon;
                    }
                    if (ErrorCodeWnd.playerBagCheckJudge(consume[i].id, consume[i].count))
                    {
                        Sum.color = new Color32(99, 73, 41, 255);
                    }
                    else
                    {
                        Sum.color = new Color32(216, 0, 8, 255);
                    }
                    Sum.text = string.Format("[b]X{0}", consume[i].count);
                }
            }
            grid.Reposition();
        }
    }
    /// <summary>
    /// Sets the button labels from language keys, lays out one or two buttons, and attaches the
    /// three click handlers; the VIPProxy found here is captured by the confirm and cancel
    /// handlers.
    /// </summary>
    void AddEvent()
    {
        Transform yes = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Btn1");
        Transform no = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "CloseBtn");
        UILabel yestest = PublicFunction.GetComponentByLocalPath<UILabel>(yes.gameObject, "Text");
        UILabel notest = PublicFunction.GetComponentByLocalPath<UILabel>(no.gameObject, "Text");
       
		UISprite close = PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject,"Close");
        yestest.text = Game.GetLanguageByKey(mData.yesName);
        notest.text = Game.GetLanguageByKey(mData.noName);
        VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        // With two buttons, confirm moves right to x 114 to make room for cancel; alone it sits
        // centred at x 0.
        if (this.two)
        {
            no.gameObject.SetActive(true);
            yes.transform.localPosition = new Vector3(114, -88);
        }
        else
        {
            no.gameObject.SetActive(false);
            yes.transform.localPosition = new Vector3(0, -88);
        }
        UIEventListener.Get(yes.gameObject).onClick = delegate(GameObject go)
        {
            // The item layout skips the cost recheck and confirms directly.
            if (mData.consum.Count > 0 && mData.type != TipsConsumWnd.TipsConsumType.Item)
            {
                for (int i = 0; i < mData.consum.Count; i++)
                {
                    if (DB.DBStore.instance.CoinDic().ContainsKey(mData.consum[i].id))
                    {
                        // A failed coin check ends the click with the window left open.
                        if (!ErrorCodeWnd.PlayerInfoCoin(mData.consum[i].id, mData.consum[i].count, false))
                        {
                            return;
                        }
                    }
                    else if (DB.DBStore.instance.ItemDic().ContainsKey(mData.consum[i].id))
                    {
                        SanGuo.DB.Item itemDB = DB.DBStore.instance.getItem(mData.consum[i].id);
                        // A failed item check calls PlayerBagCheck and ends the click with the
                        // window left open.
                        if (!ErrorCodeWnd.playerBagCheckJudge(mData.consum[i].id, mData.consum[i].count))
                        {
                            ErrorCodeWnd.PlayerBagCheck(mData.consum[i].id, mData.consum[i].count);
                            return;
                        }
                    }
                }
            }
            // The window is closed before WhenClickYes runs, so the proxy acts after the tip is
            // gone.
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            Game.GetUIManager().CloseWnd(TipsConsumWnd.NAME, false);
            proxy.WhenClickYes();
        };
        // Cancel closes the window and notifies the proxy through WhenClickNo.
        UIEventListener.Get(no.gameObject).onClick = delegate(GameObject go)
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            Game.GetUIManager().CloseWnd(TipsConsumWnd.NAME, false);
            proxy.WhenClickNo();
        };
        // The close sprite only closes the window and calls neither proxy method.
        UIEventListener.Get(close.gameObject).onClick = delegate(GameObject go)
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            Game.GetUIManager().CloseWnd(TipsConsumWnd.NAME, false);
        };
    }
}
