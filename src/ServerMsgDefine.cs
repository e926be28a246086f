/// <summary>
/// Notification ids of the camp-through scene. Ids that pair only inside this holder take
/// 0x303100+n, a range no other id uses.
/// </summary>
public static class ServerMsgDefine
{
	public const int GSG_SUCCESS_TIMES_RESULT = 0x303101;
	public const int GSG_UPDATE_SUCCESS_TIMES = 0x303102;
	public const int CCG_REQ_CAMP_THROUGH_INFO = (int)NET_ID_DEFINE.ID.AckCampThroughInfo;
	public const int GSG_REQ_CAMP_THROUGH_ENTER = (int)NET_ID_DEFINE.ID.AckStartCampThrough;
}
