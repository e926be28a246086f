/// <summary>
/// GuildBase config row ids.
/// </summary>
public enum LeagueGlobaConfigID
{
	KICK_CD_TIME = 1,
	TASK_BOSSCOUNT = 2,
	TASK_PASSCOUNT = 3,
}
