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
	// The carnival window's ids are the task proxy's news: a task done, a score box or the
	// thousand gold claimed, a task claimed, the gold gathered, the carnival list come.
	TASK_ACTIVIYUPDATE = NetMsgDef.GST_REQ_TASKCOMPLETE,
	TASK_GETBOXREWARD = NetMsgDef.NG_ACK_ASEVENTASKREWARD,
	TASK_GETQIANJINREWARD = NetMsgDef.NG_ACK_ASEVENTASKQIANJIN,
	TASK_GET_ACTTASK = NetMsgDef.NG_ACK_TASKAWARD,
	TASK_GET_ACTTASK_SHOWGETGIFT = NetMsgDef.NG_ACK_QIANJIN_YUANBAO,
	TASK_OPEN_ACTIVITYWND = NetMsgDef.NG_ACK_GETASEVENTASKLIST,
	TEAMSTRONGHOLD_UPDATE = 0x301C0A,
}
