/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// RankProxy, RecyclingProxy use. Wire ids come from NET_ID_DEFINE.ID, so each value is written in
/// one place.
/// </summary>
public enum ServiceEvent
{
	NG_REQ_ROLESSHOWINFO_SUCCESS = (int)NET_ID_DEFINE.ID.AckRolesShowInfo,
	NG_REQ_ARENAZONERANK_SUCCESS = (int)NET_ID_DEFINE.ID.AckZoneRanks,
	NG_REQ_SELLITEM_SUCCESS = (int)NET_ID_DEFINE.ID.AckSellItem,
	NG_REQ_SELLHERO_SUCCESS = (int)NET_ID_DEFINE.ID.AckSellHero,
	NG_REQ_LEGUELIST_SUCCESS = (int)NET_ID_DEFINE.ID.AckLeagueList,
	NG_REQ_RANK_SUCCESS = (int)NET_ID_DEFINE.ID.AckRankList,
}
