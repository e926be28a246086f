/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// RankProxy, RecyclingProxy use. Wire ids come from NET_ID_DEFINE.ID, so each value is written in
/// one place.
/// </summary>
public enum ClientMsg
{
	NG_REQ_ROLESSHOWINFO = (int)NET_ID_DEFINE.ID.ReqRolesShowInfo,
	NG_REQ_ARENAZONERANK = (int)NET_ID_DEFINE.ID.ReqZoneRanks,
	NG_REQ_SELLITEM = (int)NET_ID_DEFINE.ID.ReqSellItem,
	NG_REQ_SELLHERO = (int)NET_ID_DEFINE.ID.ReqSellHero,
	NG_REQ_LEGUELIST = (int)NET_ID_DEFINE.ID.ReqLeagueList,
	NG_REQ_RANK = (int)NET_ID_DEFINE.ID.ReqRankList,
}
