/*
 * Shows a purchase dialog for one activity-shop entry. Init fills in the name, description, icon,
 * owned count and price from the item tables and the bag proxy. It also lays out the panel and
 * greys out the buy button when the entry is sold out, VIP-locked or at its personal limit. The
 * minus, plus and max buttons change ChooseUseNum and then call RefreshBuyCount, which redraws the
 * total and enables or disables the step buttons. The buy button checks diamonds and sends the
 * request. Every handler reads expData, so Init must run before any button is pressed.
 */
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using System.Linq;
using UnityEngine;

public class ActiveShopBuyWnd : MonoBehaviour
{
    public GameObject m_close;
    public GameObject m_sureBuy;
    public UILabel m_name;
    public GameObject m_icon;
    public UILabel m_myHave;
    public UILabel m_useExp;

    public UILabel m_des;
    public UISprite m_Bg;
    public GameObject m_bottom;

    public GameObject m_addObj;
    public GameObject m_App;
    public GameObject m_Add;
    public GameObject m_Max;

    public UILabel m_buyCountLabel;



    /// <summary>
    /// Copy of the entry's servernum, taken in Init.
    /// </summary>
    private uint allCount;
    /// <summary>
    /// The entry on display, set in Init; RefreshBuyCount and every button handler read it.
    /// </summary>
    private NGTActiveShop expData;
    /// <summary>
    /// Quantity chosen. Init resets it to 1, and the minus button and the max fallback keep it at
    /// or above 1.
    /// </summary>
    private int ChooseUseNum;
    /// <summary>
    /// Remaining personal purchases. Zero means either not yet worked out for this entry or no
    /// personal limit; RefreshBuyCount fills it on first use after Init.
    /// </summary>
    private int limitCount;
    public ActiveShopWndComponent activeShopWndComponent;
    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(m_sureBuy).onClick = onClickBuy;
        UIEventListener.Get(m_close).onClick = onClickClose;
        UIEventListener.Get(m_App).onClick = onAppBtn;
        UIEventListener.Get(m_Add).onClick = onAddBtn;
        UIEventListener.Get(m_Max).onClick = onMaxBtn;
    }

    /// <summary>
    /// Resets limitCount to 0 so RefreshBuyCount works out the personal cap again for the new
    /// entry, and resets the quantity to 1 before anything is drawn.
    /// </summary>
    public void Init(NGTActiveShop data)
    {
        limitCount = 0;
        ChooseUseNum = 1;
        expData = data;
        allCount = data.servernum;

        // allCount takes servernum with no cast, so servernum is unsigned and "<= 0" means zero.
        // The quantity row is therefore shown only when servernum and serverstore are both zero.
        // Otherwise the row is hidden, the panel is 30 units shorter, and the button, price and
        // bottom move up.
        if (data.servernum > 0 || (data.serverstore != 0 && data.servernum<=0 ))
        {
            m_addObj.SetActive(false);
            m_Bg.SetDimensions(360, 480);
            m_sureBuy.transform.localPosition = new Vector3(0,-150,0);
            m_useExp.transform.localPosition = new Vector3(0, -104, 0);
            m_bottom.transform.localPosition = new Vector3(0, -190, 0);
        }
        else
        {
            m_addObj.SetActive(true);
            m_Bg.SetDimensions(360, 510);
            m_sureBuy.transform.localPosition = new Vector3(0,-188,0);
            m_useExp.transform.localPosition = new Vector3(0, -145, 0);
            m_bottom.transform.localPosition = new Vector3(0, -226, 0);
        }
        // Runs before the item lookup, so the price and step buttons are set even when the item is
        // not in the table.
        RefreshBuyCount();


        Item item = DBStore.instance.getItem((int)data.itemID);
        if(item!=null)
        {
            m_name.text = "[b]" + Game.GetLanguageByKey(item.ItemName);
            m_des.text = Game.GetLanguageByKey(item.ItemDes);

            // ItemType 4 shows the combine count and the name of the hero given by CombineResult.
            // Type 5 uses the gem's property and its first PropValue. Type 6 uses the mount
            // equipment's first Prop when it has one. Any other type formats ItemEffectValue into
            // the description.
            if (item.ItemType == 4)
            {
                m_des.text = string.Format("[b]" + Game.GetLanguageByKey("BagUIName00000018"), item.CombineCount, Game.GetLanguageByKey(DBStore.instance.getHero(item.CombineResult).NameID));
            }
            else if (item.ItemType == 5)
            {
                SanGuo.DB.Gem gem = DBStore.instance.getGem(item.ItemID);
                if (gem != null)
                {
                    string propName = CommonDefine.PropertyType(gem.PropID).name;
                    string propValue = gem.PropValue[0].count.ToString();
                    m_des.text = string.Format(Game.GetLanguageByKey(item.ItemDes), Game.GetLanguageByKey(propName) + " +" + propValue);
                }
            }
            else if (item.ItemType == 6)
            {
                MountsEquip mountsEquip = DBStore.instance.getMountsEquip(item.ItemID);
                if (mountsEquip != null)
                {
                    MountsEquip equip = DBStore.instance.getMountsEquip(item.ItemID);
                    if (equip != null && equip.Prop.Count > 0)
                    {
                        string propName = CommonDefine.PropertyType(equip.Prop[0].id).name;
                        m_des.text = string.Format(Game.GetLanguageByKey(item.ItemDes), Game.GetLanguageByKey(propName) + " +" + equip.Prop[0].count.ToString());
                    }
                }
            }
            else
            {
                m_des.text = string.Format("[b]" + Game.GetLanguageByKey(item.ItemDes), item.ItemEffectValue);
            }
            // These three item IDs also get ItemDes1 appended after a blank line.
            if (data.itemID == 40000009 || data.itemID == 40000010 || data.itemID == 40000011)
            {
                m_des.text = string.Format("{0}\n\n{1}", m_des.text, Game.GetLanguageByKey(item.ItemDes1));
            }

            ShowIcon(m_icon, item.ItemID, IconType.ItemIcon, 0);

            // The owned count stays 0 unless a bag entry with this tid is found. packItems is
            // searched first and heroFragmentItems second.
            uint count = 0;
            PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
            foreach (PlayerBagProxy.PackItem it in playerBagProxy.packItems.Values)
            {
                if (it.serverInfo.tid == data.itemID)
                {
                    count = it.serverInfo.count;
                    break;
                }
            }
            // A match among hero fragments overwrites any count already found in packItems.
            foreach (PlayerBagProxy.HeroPackItem it in playerBagProxy.heroFragmentItems.Values)
            {
                if (it.serverInfo.tid == data.itemID)
                {
                    count = it.serverInfo.count;
                    break;
                }
            }
            m_myHave.text = Game.GetLanguageByKey("BagUIName00000013") + " " + count;
        }

        // First restores the enabled look and collider, because the same window is reused for each
        // entry. The branches below then grey the button out and disable its collider.
        m_sureBuy.GetComponentInChildren<UISprite>().color = new Color(1f, 1f, 1f);
        m_sureBuy.GetComponentInChildren<UILabel>().effectColor = new Color(157/ 255f, 167 / 255f, 7 / 255f);
        m_sureBuy.GetComponent<BoxCollider>().enabled = true;
        m_sureBuy.GetComponentInChildren<UILabel>().text = Game.GetLanguageByKey("ActivityShop00005");
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // The checks run in priority order: sold out first, then VIP level too low, then personal
        // limit used up. Only the first that applies sets the text.
        if (data.serverstore != 0 && data.servernum<=0 )
        {
            m_sureBuy.GetComponentInChildren<UILabel>().text = Game.GetLanguageByKey("ActivityShop00004");
            m_sureBuy.GetComponentInChildren<UISprite>().color = new Color(0, 0, 0);
            m_sureBuy.GetComponentInChildren<UILabel>().effectColor = new Color(123 / 255f, 123 / 255f, 123 / 255f);
            m_sureBuy.GetComponent<BoxCollider>().enabled = false;
        }
        else if(playerProxy.vipLevel< (long)data.viplimit)
        {
            m_sureBuy.GetComponentInChildren<UILabel>().text = string.Format(Game.GetLanguageByKey("ActivityShop00002"), data.viplimit);
            m_sureBuy.GetComponentInChildren<UISprite>().color = new Color(0, 0, 0);
            m_sureBuy.GetComponentInChildren<UILabel>().effectColor = new Color(123 / 255f, 123 / 255f, 123 / 255f);
            m_sureBuy.GetComponent<BoxCollider>().enabled = false;
        }
        else if(data.perlimitnum !=0 && data.perlimitnum <= data.personhadbuy)
        {
            uint showCount = 0;
            if (data.perlimitnum >= data.personhadbuy)
            {
                showCount =  data.perlimitnum- data.personhadbuy;
            }
            else
            {
                showCount = 0;
            }

            m_sureBuy.GetComponentInChildren<UILabel>().text = string.Format(Game.GetLanguageByKey("ActivityShop00009"), showCount);
            if ((int)data.personhadbuy == (int)data.perlimitnum)
            {
                m_sureBuy.GetComponentInChildren<UILabel>().text = Game.GetLanguageByKey("ActivityShop00011");
            }
            m_sureBuy.GetComponentInChildren<UISprite>().color = new Color(0, 0, 0);
            m_sureBuy.GetComponentInChildren<UILabel>().effectColor = new Color(123 / 255f, 123 / 255f, 123 / 255f);
            m_sureBuy.GetComponent<BoxCollider>().enabled = false;
        }
       }

    /// <summary>
    /// Redraws the quantity and total price, showing the total in red when diamonds fall short.
    /// Minus is enabled only above 1, and plus and max are disabled when a single unit is
    /// unaffordable. On the first call after Init, with limitCount at 0, it applies the sale rules.
    /// A low VIP level or a used-up limit disables plus and max; otherwise limitCount gets the
    /// remaining allowance. Later calls disable plus and max once the quantity reaches limitCount.
    /// </summary>
    private void RefreshBuyCount()
    {
        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        m_buyCountLabel.text = string.Format("[b]{0}", ChooseUseNum.ToString());
        // For example, a price of 50 with quantity 3 gives 150, which is compared against the
        // player's diamonds.
        int totalPrice = (int)expData.pricenow * ChooseUseNum;
        if (player.playerBaseInfo.diamond < totalPrice)
        {
            m_useExp.text = "[-][b][ff0000]" + totalPrice;
        }
        else
        {
            m_useExp.text = "[b]" + totalPrice;
        }
        if (ChooseUseNum > 1)
        {
            RecyclingProxy.SetAddAndAppBtn(m_App, true);
        }
        else
        {
            RecyclingProxy.SetAddAndAppBtn(m_App, false);
        }

        // This checks whether one unit is affordable, not the current total. Plus stays enabled
        // even when the chosen quantity already costs more than the player has.
        if (player.playerBaseInfo.diamond < (int)expData.pricenow)
        {
            RecyclingProxy.SetAddAndAppBtn(m_Add, false);
            RecyclingProxy.SetAddAndAppBtn(m_Max, false);
        }
        else
        {
            RecyclingProxy.SetAddAndAppBtn(m_Add, true);
            RecyclingProxy.SetAddAndAppBtn(m_Max, true);
        }
        // Sold-out entries fall into the empty branch and keep the button states set above.
        if (limitCount == 0)
        {
            if (expData.serverstore != 0 && expData.servernum <= 0)
            {
            }
            else if (player.vipLevel >= expData.viplimit)
            {
                if (expData.perlimitnum != 0)
                {
                    if ((int)expData.personhadbuy == (int)expData.perlimitnum)
                    {
                        RecyclingProxy.SetAddAndAppBtn(m_Add, false);
                        RecyclingProxy.SetAddAndAppBtn(m_Max, false);
                    }
                    else
                    {
                        // For example, a limit of 5 with 2 already bought stores 3. If perlimitnum
                        // is 0, limitCount stays 0, and this block runs again on every refresh.
                        limitCount = (int)expData.perlimitnum - (int)expData.personhadbuy;
                    }
                }
            }
            else
            {
                RecyclingProxy.SetAddAndAppBtn(m_Add, false);
                RecyclingProxy.SetAddAndAppBtn(m_Max, false);
            }
        }
        else
        {
            // Once the cap is set, reaching it exactly greys out plus and max. The minus button
            // was already set above.
            if (ChooseUseNum == limitCount)
            {
                RecyclingProxy.SetAddAndAppBtn(m_Add, false);
                RecyclingProxy.SetAddAndAppBtn(m_Max, false);
            }
        }


    }

    /// <summary>
    /// Decreases the quantity by one, never below 1, then redraws.
    /// </summary>
    private void onAppBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        ChooseUseNum--;
        if (ChooseUseNum < 1)
        {
            ChooseUseNum = 1;
        }
        RefreshBuyCount();
    }

    /// <summary>
    /// Increases the quantity, capped at limitCount when one is known. Diamonds do not cap it here;
    /// the total is only shown in red.
    /// </summary>
    private void onAddBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        ChooseUseNum++;

        if (limitCount != 0 && ChooseUseNum > limitCount)
        {
            ChooseUseNum = limitCount;
        }
        RefreshBuyCount();
    }

    /// <summary>
    /// Sets the quantity to the smallest of three values: the global cap from RoleBase entry 240,
    /// the number of units the diamonds can buy (integer division), and limitCount when it is set.
    /// For example, a cap of 99, 250 diamonds at a price of 60 and a limitCount of 3 give min(99,
    /// 4, 3) = 3. When the result is 0, the quantity is set back to 1 without a refresh, so the
    /// labels keep their previous values.
    /// </summary>
    private void onMaxBtn(GameObject obj)
    {
        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        Game.GetAudioManager().PlayUIAudio(1001);
        RoleBase rolebase = DBStore.instance.getRoleBase(240);
        int maxbuycount = int.Parse(rolebase.Value);
        int num2 = player.playerBaseInfo.diamond / (int)expData.pricenow;
        if (limitCount != 0)
        {
            ChooseUseNum = Mathf.Min(maxbuycount, num2, limitCount);
        }
        else
        {
            ChooseUseNum = Mathf.Min(maxbuycount, num2);
        }
        if (ChooseUseNum != 0)
        {
            RefreshBuyCount();
        }
        else
        {
            ChooseUseNum = 1;
        }
    }

    /// <summary>
    /// Checks the total against the player's diamonds again. On a shortage it shows the ErrorDes1
    /// tip. Otherwise it stores the quantity on activeShopWndComponent before sending the shop
    /// request with the item ID and quantity.
    /// </summary>
    private void onClickBuy(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        int totalPrice = (int)expData.pricenow * ChooseUseNum;

        if (totalPrice > player.playerBaseInfo.diamond)
        {
            Facade.Instance.SendNotification(NotifyEnum.ShowTextTips, Game.GetLanguageByKey("ErrorDes1"));
        }
        else
        {
            activeShopWndComponent.buyCount = ChooseUseNum;
            ActiveShopProxy.SendReqShoping(expData.itemID, (uint)ChooseUseNum);
        }
    }

    /// <summary>
    /// Only deactivates the window, so the same instance can be shown again through Init.
    /// </summary>
    private void onClickClose(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Reuses any child named "IconPrefab(Clone)" by passing it to GetIconByKey; with no such child
    /// it passes null instead. If several children have that name, the result for the last one is
    /// kept. The icon is then parented at the origin with unit scale and renamed, so the next call
    /// finds it.
    /// </summary>
    private void ShowIcon(GameObject iconPar, int heroId, IconType iconType, int count)
    {
        GameObject iconObj = null;
        Transform parTrans = iconPar.transform;
        bool hasCloneObj = false;
        for (int i = 0; i < parTrans.childCount; i++)
        {
            GameObject childObj = parTrans.GetChild(i).gameObject;
            if (childObj.name == "IconPrefab(Clone)")
            {
                iconObj = Game.GetResourceManager().GetIconByKey(childObj, heroId, iconType, 20, IconSize.Fine);
                hasCloneObj = true;
            }
        }
        //如果没有克隆对象，则需要克隆一个
        if (!hasCloneObj)
            iconObj = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 20, IconSize.Fine);

        if (iconObj != null)
        {
            BoxCollider boxCollider = iconObj.GetComponent<BoxCollider>();
            if (boxCollider != null)
                boxCollider.enabled = true;

            Transform iconTransform = iconObj.transform;
            iconTransform.parent = iconPar.transform;
            iconTransform.localPosition = Vector3.zero;
            iconTransform.localRotation = Quaternion.identity;
            iconTransform.localScale = new Vector3(1, 1, 1);
            iconObj.name = "IconPrefab(Clone)";
        }
    }
}
