/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// ArmyFlagProxy, ArmyMainProxy use. Wire ids come from NET_ID_DEFINE.ID, so each value is written
/// in one place.
/// </summary>
public static class ProtocalDefine
{
	public const int NGREQ_UPLEAGUE_FLAG = (int)NET_ID_DEFINE.ID.ReqUpLeagueFlag;
	public const int NGACK_UPLEAGUE_FLAG = (int)NET_ID_DEFINE.ID.AckUpLeagueFlag;
	public const int NGREQ_LEAGUE_FLAG_INFO = (int)NET_ID_DEFINE.ID.ReqLeagueFlagInfo;
	public const int NGACK_LEAGUE_FLAG_INFO = (int)NET_ID_DEFINE.ID.AckLeagueFlagInfo;
	public const int NGREQ_LEAGUE_SET_BROAD = (int)NET_ID_DEFINE.ID.ReqLeagueSetBroad;
	public const int NGACK_LEAGUE_SET_BROAD = (int)NET_ID_DEFINE.ID.AckLeagueSetBroad;
	public const int NGREQ_LEAGUE_MAIN_INFO = (int)NET_ID_DEFINE.ID.ReqLeagueMainInfo;
	public const int NGACK_LEAGUE_MAIN_INFO = (int)NET_ID_DEFINE.ID.AckLeagueMainInfo;
}
