/// <summary>
/// Notification ids of the top PVP rank and record windows. Ids that pair only inside this holder
/// take 0x302C00+n, a range no other id uses.
/// </summary>
public enum SMsgID
{
	SCE_ASK_PROXY_ARENA_ZONE_RANK_EMBATTLE = 0x302C01,
	SCE_GET_PROXY_ARENA_REPORT = 0x302C02,
	SCE_GET_RESERVES_RANK_UP_REPORT = 0x302C03,
	SCE_VOLUME_BATTLE_KILLREPORT = 0x302C04,
}
