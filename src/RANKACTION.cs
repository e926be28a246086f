/// <summary>
/// Rank list kinds of RankProxy (keys of its rank data): the ranking window's arena tabs, each of
/// which asks for the arena zone that RankProxy files under it (tab 5 zone ArenaBase 37, 6 33, 7 35,
/// 8 36, 9 34).
/// </summary>
public enum RANKACTION
{
	ACTIVITYJINGJICHANG = 9,
	ARENA_KIND = 7,
	SINGLEARENA_RANK_KIND = 8,
	TOP4FORCE_KIND = 5,
	TOPHISTORY_KIND = 6,
}
