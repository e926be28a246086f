/// <summary>
/// Notification ids of the top PVP rank and record windows. The top arena's are the sessions and
/// notifications TopArenaProxy takes and sends (a ranked rival's line-ups 56321, the fight log
/// 56334); ids that pair only inside this holder take 0x302C00+n, a range no other id uses.
/// </summary>
public enum SMsgID
{
	SCE_ASK_PROXY_ARENA_ZONE_RANK_EMBATTLE = 56321,
	SCE_GET_PROXY_ARENA_REPORT = 56334,
	SCE_GET_RESERVES_RANK_UP_REPORT = 0x302C03,
	SCE_VOLUME_BATTLE_KILLREPORT = 0x302C04,
}
