/// <summary>
/// Rank list kinds of RankProxy (keys of its rank data).
/// </summary>
public enum RANKACTION
{
	ACTIVITYJINGJICHANG = 1,
	ARENA_KIND = 2,
	SINGLEARENA_RANK_KIND = 3,
	TOP4FORCE_KIND = 4,
	TOPHISTORY_KIND = 5,
}
