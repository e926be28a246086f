/// <summary>
/// Notification ids of the team PVE windows. Ids that pair only inside this holder take 0x302700+n,
/// a range no other id uses.
/// </summary>
public enum UI_Event_Enum
{
	TEAM_PVE_CHALLENGE_INFO = 0x302701,
	TEAM_PVE_GET_REWARDS = 0x302702,
	TEAM_PVE_LIVE_STATE_INFO = 0x302703,
	TEAM_PVE_ROOM_OPEN_ROOM = 0x302704,
	TEAM_PVE_TIME_SET = 0x302705,
}
