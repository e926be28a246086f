/*
 * Fills one row of a zone ranking list: league label and flag, name, level, rank, up to three
 * reward items, power and avatar icon. Ranks 3 and below show a rank sprite instead of a number.
 * After the power label is filled, the power sprite is positioned to its left. OnClickMe forwards
 * the stored player to the ArenaZoneMore passed in, but only once Init has set both.
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class ArenaSingleRankInfo : MonoBehaviour
{
    public UILabel m_rank;
    public UILabel m_name;
    public UILabel m_level;
    public UILabel m_fightValue;
    /// <summary>
    /// X position used as the right edge when placing the power sprite next to the power label.
    /// </summary>
    public float m_fightValueX;
    public Transform m_fightSpriteT;
    public UILabel m_armyName;
    public UISprite m_juntuanSpr;
    public UISprite m_juntuanBg;
    public UILabel m_shengwangReward;
    public UILabel m_cuihuoshiReward;
    public UISprite m_rankSprite;
    public UISprite m_selfSprite;
    public UISprite m_icon;
    public UILabel m_goldValue;
    private ArenaZoneMore m_zoneMore;
    private NGTRoleFormInfo m_player;
    private bool isSelf;
    private uint m_rankValue;
    private GameObject m_iconObj;
    /// <summary>
    /// Reused position vector; only its x is ever changed, so y and z stay zero.
    /// </summary>
    Vector3 v3 = Vector3.zero;
    public ArenaSingleRankInfo()
    {
    }

    /// <summary>
    /// RewardItem is read by index: entry 0 fills the GoldIcon slot, entry 1 the CuihousIcon slot
    /// and entry 2 the ShengwIcon slot. Slots beyond RewardItem.Count keep whatever they showed
    /// before.
    /// </summary>
    public void Init(NGTRoleFormInfo player, ArenaZoneMore zm, bool self, uint rank, List<IDCount> RewardItem)
    {
        m_player = player;
        m_zoneMore = zm;
        isSelf = self;
        m_rankValue = rank;
        m_selfSprite.spriteName = isSelf ? "sanguo_UI_Bleitai_jinji _di" : "SG2_UI_BTower_di";
        m_armyName.gameObject.SetActive(true);
        if (!string.IsNullOrEmpty(player.showInfo.leagueName))
        {
            m_armyName.gameObject.SetActive(true);
            m_armyName.text = "[b]" + player.showInfo.leagueName;
            m_juntuanSpr.gameObject.SetActive(true);
            m_juntuanBg.gameObject.SetActive(false);
            int iconId = player.showInfo.leagueFlag;
            m_juntuanSpr.spriteName = string.Format("Flag{0:000}", iconId + 1);
        }
        else
        {
            m_juntuanSpr.gameObject.SetActive(false);
            m_juntuanBg.gameObject.SetActive(true);
            m_armyName.text = Game.GetLanguageByKey("IngameUI0024");
        }
        m_name.text = string.Format("[b]{0}", player.showInfo.roleName);
        m_level.text = "[b]" + player.showInfo.level;
        // rank is unsigned, so ranks 0 to 3 take this branch. For example, rank 2 uses the sprite
        // "Sanguo_UI_Bleitai_nb2".
        if (rank <= 3)
        {
            m_rank.gameObject.SetActive(false);
            m_rankSprite.gameObject.SetActive(true);
            m_rankSprite.spriteName = string.Format("Sanguo_UI_Bleitai_nb{0}", rank);
        }
        else
        {
            m_rank.gameObject.SetActive(true);
            m_rankSprite.gameObject.SetActive(false);
            m_rank.text = string.Format("[b]{0}", rank);
        }

        UISprite shengwIcon = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "SelfReward/ShengwIcon");
        UISprite cuihShiIcon = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "SelfReward/CuihousIcon");
        UISprite goldIcon = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "SelfReward/GoldIcon");
        if (RewardItem.Count >= 3)
        {
            Item itemShengw = DBStore.instance.getItem(RewardItem[2].id);
            
            // The icon's atlas and sprite change only when an atlas is found for the item's icon
            // key; the count label is set either way.
            if(Game.GetResourceManager().GetIconAtlasByKey(itemShengw.ItemIcon))
            {
                shengwIcon.atlas = Game.GetResourceManager().GetIconAtlasByKey(itemShengw.ItemIcon);
                shengwIcon.spriteName = itemShengw.ItemIcon;
            }
            m_shengwangReward.text = string.Format("[b]{0}", RewardItem[2].count);
        }

        if (RewardItem.Count >= 2)
        {
            Item itemCuih = DBStore.instance.getItem(RewardItem[1].id);

            if (Game.GetResourceManager().GetIconAtlasByKey(itemCuih.ItemIcon))
            {
                cuihShiIcon.atlas = Game.GetResourceManager().GetIconAtlasByKey(itemCuih.ItemIcon);
                cuihShiIcon.spriteName = itemCuih.ItemIcon;
            }
            m_cuihuoshiReward.text = string.Format("[b]{0}", RewardItem[1].count);
        }

        if (RewardItem.Count >= 1)
        {
            Item itemGold = DBStore.instance.getItem(RewardItem[0].id);

            if (Game.GetResourceManager().GetIconAtlasByKey(itemGold.ItemIcon))
            {
                goldIcon.atlas = Game.GetResourceManager().GetIconAtlasByKey(itemGold.ItemIcon);
                goldIcon.spriteName = itemGold.ItemIcon;
            }
            m_goldValue.text = string.Format("[b]{0}", RewardItem[0].count);
        }
        
         m_fightValue.text = string.Format("[b]{0}", player.showInfo.mainFormPower);

        bool isHadBtnIcon = false;
        GameObject tmpIconGo = null;
        Transform tmpIconT = m_icon.transform;
        for (int i = 0; i < tmpIconT.childCount; i++)
        {
            GameObject tmpGo = tmpIconT.GetChild(i).gameObject;
            if (tmpGo.name == "BtnIcon")
            {
                tmpIconGo = Game.GetResourceManager().GetIconByKey(tmpGo, (int)player.showInfo.avatarId, IconType.HeroIcon, 10, IconSize.Thick);
                isHadBtnIcon = true;
            }
        }
        // When no "BtnIcon" child exists yet, tmpIconGo is still null and a new HeroIcon is
        // requested.
        if (!isHadBtnIcon)
        {
            tmpIconGo = Game.GetResourceManager().GetIconByKey(tmpIconGo, (int)player.showInfo.avatarId, IconType.HeroIcon, 10, IconSize.Thick);
        }
        tmpIconGo.transform.parent = m_icon.transform;
		tmpIconGo.transform.localPosition = Vector3.zero;
		tmpIconGo.transform.localScale = Vector3.one;
        tmpIconGo.name = "BtnIcon";
        m_iconObj = tmpIconGo;
        if (m_iconObj != null)
        {
            UIIconManager iconManager = m_iconObj.GetComponent<UIIconManager>();
            iconManager.SetPlayerIcon((int)player.showInfo.avatarId, player.showInfo.campTitle);
            // The icon's frame is hidden on ranking rows.
            iconManager.IconFrame.gameObject.SetActive(false);
            BoxCollider collider = m_iconObj.GetComponent<BoxCollider>();
            if (collider != null)
            {
                collider.enabled = false;
            }
            Transform itemTransform = m_iconObj.transform;
            itemTransform.parent = m_icon.gameObject.transform;
            itemTransform.localPosition = Vector3.zero;
            itemTransform.localRotation = Quaternion.identity;
            itemTransform.localScale = Vector3.one * 0.7f;
        }
        // Places the power sprite 20 units left of the label's left edge, measured from
        // m_fightValueX. This reads the label's width after its text was assigned above. With
        // m_fightValueX 200 and a width of 60, the sprite sits at x = 120.
        v3.x = m_fightValueX - m_fightValue.width - 20;
        m_fightSpriteT.localPosition = v3;
    }

    public void OnClickMe()
    {
        // Without a prior Init both fields are null and the click does nothing, not even the
        // sound.
        if (m_zoneMore != null && m_player != null)
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            m_zoneMore.OnClickSeeMore(m_player);
        }
    }
}
