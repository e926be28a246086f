/*
 * Draws one row of the activity-shop list. Init fills the name, current price and remaining server
 * stock from the item table and the entry. It then sets one badge state: a sold-out tag, a VIP
 * requirement, or the personal purchases left, plus an independent hot marker. ShowIcon reuses or
 * creates the item icon, and clicking it opens the item's tip through VIPProxy.
 */
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class ActiveShopItem : MonoBehaviour
{
    public UILabel m_tag;
    public UILabel m_name;
    public UILabel m_costNow;
    public UILabel m_costFormal;
    public UILabel m_leftCount;
    public GameObject m_icon;

    public GameObject m_hasNone;
    public GameObject m_hotSale;
    public GameObject m_limitBuy;

    /// <summary>
    /// Position passed in by the caller; Init stores it.
    /// </summary>
    public int itemIndex;

    public void Init(int index, NGTActiveShop data)
    {
        itemIndex = index;
        Item item = DBStore.instance.getItem((int)data.itemID);
        if (item != null)
        {
            m_name.text = "[b]" + Game.GetLanguageByKey(item.ItemName);
            m_costNow.text = "[b]" + data.pricenow;
            m_leftCount.text = Game.GetLanguageByKey("ActivityShop00010") + " " + data.servernum;
            // When serverstore is 0 the stock line is blanked.
            if(data.serverstore==0)
            {
                m_leftCount.text = string.Empty;
            }

            ShowIcon(m_icon, (int)data.itemID, IconType.ItemIcon);
        }

        // Clears every marker and the tag first, because a row may be re-initialised with a
        // different entry.
        m_tag.gameObject.SetActive(true);
        m_tag.text = string.Empty;
        m_hasNone.SetActive(false);
        m_hotSale.SetActive(false);
        m_limitBuy.SetActive(false);

        // The hot marker is set whatever the stock, VIP or limit state.
        if (data.hot == 1) 
        {
            m_hotSale.SetActive(true);
        }
        // Sold out takes priority, so VIP and limit labels are not shown for such an entry.
        if (data.serverstore != 0 && data.servernum <= 0)
        {
            m_tag.text = Game.GetLanguageByKey("ActivityShop00004");
            m_hasNone.SetActive(true);
            m_limitBuy.SetActive(false);
        }
        else
        {
            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            if( playerProxy.vipLevel < (long)data.viplimit)
            {
                m_hasNone.SetActive(false);
                m_limitBuy.SetActive(true);
                m_limitBuy.GetComponent<UILabel>().text = string.Format(Game.GetLanguageByKey("ActivityShop00002"), data.viplimit);
            }
            else if ((int)data.perlimitnum != 0)
            {
                m_hasNone.SetActive(false);
                m_limitBuy.SetActive(true);
                // Shows the purchases left; for example, a limit of 5 with 2 bought shows 3. When
                // the bought count equals the limit, ActivityShop00011 replaces the text.
                m_limitBuy.GetComponent<UILabel>().text = string.Format(Game.GetLanguageByKey("ActivityShop00009"), data.perlimitnum - data.personhadbuy);
                if ((int)data.personhadbuy == (int)data.perlimitnum)
                {
                    m_limitBuy.GetComponent<UILabel>().text = Game.GetLanguageByKey("ActivityShop00011");
                }
            }
            else
            {
                
            }
        }
    }

    /// <summary>
    /// Works like the buy window's icon helper but passes 10 instead of 20, scales the icon to 0.87
    /// and attaches the tip click handler.
    /// </summary>
    private void ShowIcon(GameObject iconPar, int heroId, IconType iconType)
    {
        GameObject iconObj = null;
        Transform parTrans = iconPar.transform;
        bool hasCloneObj = false;
        for (int i = 0; i < parTrans.childCount; i++)
        {
            GameObject childObj = parTrans.GetChild(i).gameObject;
            if (childObj.name == "IconPrefab(Clone)")
            {
                iconObj = Game.GetResourceManager().GetIconByKey(childObj, heroId, iconType, 10, IconSize.Fine);
                hasCloneObj = true;
            }
        }
        //如果没有克隆对象，则需要克隆一个
        if (!hasCloneObj)
            iconObj = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 10, IconSize.Fine);

        if (iconObj != null)
        {
            BoxCollider boxCollider = iconObj.GetComponent<BoxCollider>();
            if (boxCollider != null)
                boxCollider.enabled = true;

            Transform iconTransform = iconObj.transform;
            iconTransform.parent = iconPar.transform;
            iconTransform.localPosition = Vector3.zero;
            iconTransform.localRotation = Quaternion.identity;
            iconTransform.localScale = new Vector3(0.87f, 0.87f, 0.87f);
            UIEventListener.Get(iconObj).onClick = OnClickRewardIcon;
            iconObj.name = "IconPrefab(Clone)";
        }
    }

    /// <summary>
    /// Opens a tip only when the clicked icon has a UIIconManager with a non-zero tid.
    /// </summary>
    private void OnClickRewardIcon(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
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
