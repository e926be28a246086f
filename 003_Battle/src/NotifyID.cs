/// <summary>
/// Notification ids of the activity, snowman and team stronghold windows. The activity window
/// opens on the activity list and refreshes on a dungeon's fight stars, which ActivityProxy passes
/// on under their reply ids; ids that pair only inside this holder take 0x301C00+n, a range no
/// other id uses.
/// </summary>
public enum NotifyID
{
	ACTIVITY_OPEN = ServiceProtocl.MSGCodeEnd.ID_ACK_ACTIVITY_LIST,
	ACTIVITY_OPONE_ACTIVI_FIGHT = ServiceProtocl.MSGCodeEnd.ID_ACK_GET_ACTIVE_FIGHT_START_LIST,
	MENU_SNOWMAN_UPDATE_STATE = 0x301C03,
	TASK_ACTIVIYUPDATE = 0x301C04,
	TASK_GETBOXREWARD = 0x301C05,
	TASK_GETQIANJINREWARD = 0x301C06,
	TASK_GET_ACTTASK = 0x301C07,
	TASK_GET_ACTTASK_SHOWGETGIFT = 0x301C08,
	TASK_OPEN_ACTIVITYWND = 0x301C09,
	TEAMSTRONGHOLD_UPDATE = 0x301C0A,
}
