/*
 * Renders one row of the peak-arena ranking list and the player's own summary row. Awake builds a
 * per-division table of hourly rewards from the DB store, keyed by rank threshold. ShowItem fills
 * a row from one rank record: it picks the medal sprite and name colour for ranks 1–3, looks up
 * the reward through perHourReward and reuses or creates the avatar icon through ShowIcon.
 * ShowMainItem instead reads the player's own rank from TopArenaProxy, and ShowItemLoad blanks a
 * row into a loading placeholder. Icon clicks go to the window passed to ShowItem.
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class TopPVPRankItem : MonoBehaviour
{
    public GameObject m_icon;
    public UILabel m_name;
    public UILabel m_rank;
    public UILabel m_level;
    public UILabel m_norank;
    public UILabel m_getLabel;
    public UILabel m_load;
    public UILabel m_herolevel;

    public UISprite m_rankSprite;
    public UISprite m_backgroud;
    public UISprite m_badgeSprite;

    /// <summary>
    /// Record last shown by this row; the window reads it back in itemCallBack to learn which
    /// player was picked.
    /// </summary>
    public TopArenaProxy.CTopArenaRankData userdata = new TopArenaProxy.CTopArenaRankData();
    /// <summary>
    /// Set by ShowItem; onClickIcon forwards clicks to it and ignores them until it is set.
    /// </summary>
    private TopPVPRankWndComponent rankcomp;
    /// <summary>
    /// int.TryParse in Awake leaves this at 0 when the configured text is not a number.
    /// </summary>
    private int limit;

    /// <summary>
    /// Division type → (rank threshold → reward per hour), filled once in Awake.
    /// </summary>
    private Dictionary<int,Dictionary<int,int>> rewardDic = new Dictionary<int, Dictionary<int, int>>();

    void Awake()
    {
       PeakArenaBase count = DBStore.instance.getPeakArenaBase(28);
        int.TryParse(count.Value, out limit);

        // Only division types 1, 2 and 3 get a table, so every reward row must carry one of these
        // RewardsType values or the indexer below throws KeyNotFoundException.
        rewardDic[1] = new Dictionary<int, int>();
        rewardDic[2] = new Dictionary<int, int>();
        rewardDic[3] = new Dictionary<int, int>();

        foreach (PeakArenaReward reward in DBStore.instance.mPeakArenaRewardDic.Values)
        {
            // A later row with the same type and rank overwrites the earlier one.
            rewardDic[reward.RewardsType][reward.Rank] = reward.RewardPerHour;
        }
       
    }
    /// <summary>
    /// isleader marks the highlighted row, and rankType picks the reward table that perHourReward
    /// reads.
    /// </summary>
    public void ShowItem(TopArenaProxy.CTopArenaRankData data, bool isleader, TopPVPRankWndComponent comp, int rankType) 
    {
        rankcomp = comp;
        userdata = data;
        m_name.text = "[b]" + data.showInfo.roleName;
        m_herolevel.text = string.Format("[b]{0}", data.showInfo.level);
        
        
        // Ranks 1–3 get a medal sprite and their own name colour; rank 0 and anything above 3 hide
        // the sprite and use the default brown tone.
        uint rank = data.vecRankInfo.dwRank;
        if (rank <= 3 && rank > 0)
	    {
            m_rankSprite.gameObject.SetActive(true);
            switch(rank)
            {
                case 1:
                    m_rankSprite.spriteName = "Sanguo_UI_Bleitai_nb1";
                    m_name.color = new Color(1f, 0.61f, 0.01f);
                    break;
                case 2:
                    m_rankSprite.spriteName = "Sanguo_UI_Bleitai_nb2";
                    m_name.color = new Color(1f, 0.31f, 0.01f);
                    break;
                case 3:
                    m_rankSprite.spriteName = "Sanguo_UI_Bleitai_nb3";
                    m_name.color = new Color(0.66f, 0.01f, 0f);
                    break;
                default:
                    break;
            }
	    }else
        {
            m_rankSprite.gameObject.SetActive(false);
            m_name.color = new Color(0.31f, 0.21f, 0.16f);
        }

	    m_rank.text = "[b]" + data.vecRankInfo.dwRank;

        // An empty league name shows a localized placeholder after the league label instead of a
        // blank.
        if (data.showInfo.leagueName == string.Empty)
        {
            m_level.text = "[887467]" + Game.GetLanguageByKey("IngameUI0018") + "[-][513c4e]" + Game.GetLanguageByKey("IngameUI0024");
        }
        else
        {
            m_level.text = "[887467]" + Game.GetLanguageByKey("IngameUI0018") + "[-][513c4e]" + data.showInfo.leagueName;
        }
        // Re-enabled because ShowItemLoad hides this label when the recycled row served as a
        // loading placeholder.
        m_getLabel.gameObject.SetActive(true);
        // Example: rankType 1, rank 5, thresholds 3 and 10 → perHourReward returns the value at
        // threshold 10, the first entry not below 5.
        m_getLabel.text = "[b]" + perHourReward(rankType, (int)data.vecRankInfo.dwRank);
        ShowIcon(m_icon, (int)data.showInfo.avatarId, IconType.HeroIcon, 1, data.showInfo.campTitle, 0.55f);
        
        // Clears any loading text that ShowItemLoad left on this recycled row.
        m_load.text = string.Empty;
        // Only the leader row is recoloured here; otherwise the background keeps the colour the
        // window set before this call.
        if (isleader)
        {
            m_backgroud.color = new Color32(206, 236, 165, 255);
        }
        ShowIconSprite((int)data.showInfo.leagueFlag);
    }

    private void ShowIconSprite(int index)
    {
        // Flags are numbered from 1 with three-digit padding: leagueFlag 0 gives Flag001, 12 gives
        // Flag013.
        m_badgeSprite.spriteName = string.Format("Flag{0:000}",index+1);
    }

    /// <summary>
    /// The name and rank come from PlayerProxy and TopArenaSelfInfo; data is only stored in
    /// userdata.
    /// </summary>
    public void ShowMainItem(TopArenaProxy.CTopArenaRankData data)
    {
        TopArenaProxy tProxy = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
        PlayerProxy p = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        UISprite topPvpSprite = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "RankSpr");

        // The division type of the player's zone chooses the badge; any other type leaves the
        // sprite unchanged.
        switch (DBStore.instance.getPeakArena((int)tProxy.TopArenaSelfInfo.byZoneId).Divisiontype)
        {
            case 1:
                topPvpSprite.spriteName = "SG2_UI_Btoppvp_ICONgold";
                break;
            case 2:
                topPvpSprite.spriteName = "SG2_UI_Btoppvp_ICONsliver";
                break;
            case 3:
                topPvpSprite.spriteName = "SG2_UI_Btoppvp_ICONg3";
                break;
        }

        userdata = data;
        m_name.text = string.Format("[b]{0}",p.name);
        m_rank.text = "[b]" + tProxy.TopArenaSelfInfo.dwUserRank;
        // The labels are looked up by child path, so this row's hierarchy must contain
        // Award/getLabel and Award/levelSprite/loadLabel.
        UILabel m_getLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Award/getLabel");
        UILabel m_loadLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Award/levelSprite/loadLabel");
        int currentvalue = 0;
        // Scans the player's division and keeps the reward of the first entry whose threshold is
        // at or above the player's rank. If none qualifies, the last matching entry's value
        // remains, and the result is 0 when the division has no entries.
        foreach (var kv in DBStore.instance.PeakArenaRewardDic())
        {
            if (kv.Value.RewardsType == DBStore.instance.getPeakArena((int)tProxy.TopArenaSelfInfo.byZoneId).Divisiontype)
            {
                currentvalue = kv.Value.RewardPerHour;
                if (kv.Value.Rank >= tProxy.TopArenaSelfInfo.dwUserRank)
                {
                    break;
                }
            }
        }
        // The amount goes to loadLabel; getLabel shows a slash followed by a localized unit text.
        m_getLabel.text = string.Format("[b]/{0}", Game.GetLanguageByKey("WuShuang000064"));
        m_loadLabel.text = string.Format("[b]{0}", currentvalue);
    }

    /// <summary>
    /// Turns a recycled row into a placeholder while the next page is requested; ShowItem later
    /// restores the cleared and hidden parts.
    /// </summary>
    public void ShowItemLoad()
    {
        m_name.text = string.Empty;
        m_load.text ="[b]..."+ Game.GetLanguageByKey("Des0xDC02");
        m_rank.text = string.Empty;
        m_level.text = string.Empty;
        m_getLabel.gameObject.SetActive(false);
        m_norank.text = string.Empty;
        m_rankSprite.spriteName = string.Empty;
        // Destroy is deferred to the end of the frame, so childCount stays the same while the loop
        // runs and every index stays valid.
        for (int i = 0; i < m_icon.transform.childCount; i++)
        {
            Destroy(m_icon.transform.GetChild(i).gameObject);   
        }
    }

    /// <summary>
    /// Updates only the rank text; motto and the other fields are left as they were.
    /// </summary>
    public void ShowItem(TopArenaProxy.CTopArenaRankData data,string motto)
    {
        m_rank.text = "[b]" + data.vecRankInfo.dwRank;
    }

    /// <summary>
    /// Walks the division's entries in the dictionary's enumeration order and returns the first
    /// value whose threshold is not below rank. An unknown division, or a rank past every
    /// threshold, gives 0.
    /// </summary>
    private int perHourReward(int ranktype,int rank)
    {
        if (rewardDic.ContainsKey(ranktype))
        {
            foreach (var kv in rewardDic[ranktype])
            {
                if (kv.Key >= rank)
                {
                    return kv.Value;
                }
            }
          
        }
        return 0;
    }

    /// <summary>
    /// Keeps a child named IconPrefab(Clone) and refreshes it through the resource manager,
    /// destroying every other child. When no such child exists, a new icon is requested with a null
    /// source.
    /// </summary>
    private void ShowIcon(GameObject iconPar, int heroId, IconType iconType, int count, int camptitle, float scale)
    {
        GameObject icon = null;
        Transform iconChild = iconPar.transform;
        bool isFind = false;
        for (int i = 0; i < iconChild.childCount; i++)
        {
            GameObject childIcon = iconChild.GetChild(i).gameObject;
            if (childIcon.name == "IconPrefab(Clone)")
            {
                icon = Game.GetResourceManager().GetIconByKey(childIcon, heroId, iconType, 10, IconSize.Thick);
                isFind = true;
            }
            else
            {
                NGUITools.Destroy(childIcon);
            }

        }

        if (!isFind)
        {
            icon = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 10, IconSize.Thick);
        }

        // Disabling the collider means the icon takes no clicks, and the fixed name lets the next
        // call find this icon and reuse it.
        if (icon != null)
        {
            BoxCollider box = icon.GetComponent<BoxCollider>();
            if (null != box)
            {
                box.enabled = false;
            }
            Transform t = icon.transform;
            t.parent = iconPar.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = new Vector3(scale, scale, scale);
            icon.name = "IconPrefab(Clone)";
            t.GetComponent<UIIconManager>().SetPlayerIcon(heroId, camptitle);
        }
    }

    /// <summary>
    /// Passes the clicked object to the window, which requests that player's formations.
    /// </summary>
    void onClickIcon(GameObject obj)
    {
        if (rankcomp != null)
        {
            rankcomp.itemCallBack(obj);
        }
    }
    
}
