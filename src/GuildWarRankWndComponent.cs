/*
 * Fills one ranking list from whichever proxy the caller picks. Each of the four Init methods
 * loads its list, shows or hides the own-row item, and gives the wrap the list's count along with
 * its row callback. The wrap then calls that callback with each row's index. The callbacks read
 * only the list their Init loaded, so that Init must run before the wrap draws.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;

/// <summary>
/// Ranking list with one GuildWarRankItem per row and the player's own row below: guild war
/// ranks of a kind, tower ranks, snowman ranks or guild dungeon damage ranks.
/// </summary>
public class GuildWarRankWndComponent : MonoBehaviour
{
    public GameObject m_close;
    public PUIWrapContent wrap;
    public GuildWarRankItem selfItem;

    private int mRankType;
    private List<LeagueFightProxy.RankInfoData> mLeagueRanks;
    private List<GetStarProxy.GetStarRankInfo> mStarRanks;
    private List<SnowManProxy.GetStarRankInfo> mSnowRanks;
    private List<LegionCheckpointProxy.GetStarRankInfo> mDamageRanks;

    public void Init(int type)
    {
        // Kept for InitLeagueItem, which passes it to every row so each row shows the chosen kind
        // of guild war rank.
        mRankType = type;
        LeagueFightProxy proxy = Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        // With no rank reply yet, the list is empty and the wrap gets a count of 0.
        mLeagueRanks = proxy.newLeagueFightRank != null ? proxy.newLeagueFightRank.rankInfoList : new List<LeagueFightProxy.RankInfoData>();
        // League ranks have no own row; the other three lists show one.
        selfItem.gameObject.SetActive(false);
        PublicFunction.SetPUIWrapContent(wrap, true, mLeagueRanks.Count, 1, null, InitLeagueItem);
    }

    public void InitGetStar()
    {
        GetStarProxy proxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
        // A null list becomes empty, as in InitGetSnow, so the wrap draws no rows.
        mStarRanks = proxy.mTGetStarRankinfoList ?? new List<GetStarProxy.GetStarRankInfo>();
        selfItem.gameObject.SetActive(true);
        // The own row is drawn with no rank entry and the flag true, while list rows pass their
        // entry and false.
        selfItem.showItemGetStar(null, true);
        PublicFunction.SetPUIWrapContent(wrap, true, mStarRanks.Count, 1, null, InitStarItem);
    }

    public void InitGetSnow()
    {
        SnowManProxy proxy = Facade.Instance.RetrieveProxy(SnowManProxy.NAME) as SnowManProxy;
        mSnowRanks = proxy.SnowRankinfoList ?? new List<SnowManProxy.GetStarRankInfo>();
        selfItem.gameObject.SetActive(true);
        selfItem.showItemGetSnow(null, true);
        PublicFunction.SetPUIWrapContent(wrap, true, mSnowRanks.Count, 1, null, InitSnowItem);
    }

    public void InitGuildDamage()
    {
        LegionCheckpointProxy proxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
        mDamageRanks = proxy.m_DamageinfoList;
        selfItem.gameObject.SetActive(true);
        selfItem.showItemGuildDamage(null, true);
        PublicFunction.SetPUIWrapContent(wrap, true, mDamageRanks.Count, 1, null, InitDamageItem);
    }

    private void InitLeagueItem(GameObject item, int index)
    {
        item.GetComponent<GuildWarRankItem>().ShowItem(mRankType, mLeagueRanks[index], string.Empty);
    }

    private void InitStarItem(GameObject item, int index)
    {
        item.GetComponent<GuildWarRankItem>().showItemGetStar(mStarRanks[index], false);
    }

    private void InitSnowItem(GameObject item, int index)
    {
        item.GetComponent<GuildWarRankItem>().showItemGetSnow(mSnowRanks[index], false);
    }

    private void InitDamageItem(GameObject item, int index)
    {
        item.GetComponent<GuildWarRankItem>().showItemGuildDamage(mDamageRanks[index], false);
    }
}
