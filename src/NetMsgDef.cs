/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// TaskProxy uses. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one place.
/// </summary>
public static class NetMsgDef
{
	/// <summary>
	/// Each value is a cast of a NET_ID_DEFINE.ID member, so to change an id you edit that enum
	/// member and not this line. Because these are consts, code built against them holds the number
	/// itself. NetManager dispatches a reply under its message id, so observers register under the
	/// NG_ACK_ value of the request they sent.
	/// </summary>
	public const int NG_REQ_GETTASK = (int)NET_ID_DEFINE.ID.ReqTaskList;
	public const int NG_ACK_GETTASK = (int)NET_ID_DEFINE.ID.AckTaskList;
	public const int NG_REQ_TASKAWARD = (int)NET_ID_DEFINE.ID.ReqTaskReward;
	public const int NG_ACK_TASKAWARD = (int)NET_ID_DEFINE.ID.AckTaskReward;
	/// <summary>
	/// Takes an Nty id, not an Ack one, so it has no NG_REQ_ partner: it arrives without any
	/// request from this holder.
	/// </summary>
	public const int NG_ACK_NTYTASKLIST = (int)NET_ID_DEFINE.ID.NtyTaskList;
	public const int NG_REQ_C2SINTRO = (int)NET_ID_DEFINE.ID.ReqC2SIntroduce;
	public const int NG_ACK_C2SINTRO = (int)NET_ID_DEFINE.ID.AckC2SIntroduce;
	public const int NG_REQ_GETLASTINTRO = (int)NET_ID_DEFINE.ID.ReqLastIntroduce;
	public const int NG_ACK_GETLASTINTRO = (int)NET_ID_DEFINE.ID.AckLastIntroduce;
	public const int GST_REQ_TASKCOMPLETE = (int)NET_ID_DEFINE.ID.GSTAckTaskComplete;
	public const int NG_REQ_D_GETTASK = (int)NET_ID_DEFINE.ID.ReqDailyTasks;
	public const int NG_ACK_D_GETTASK = (int)NET_ID_DEFINE.ID.AckDailyTasks;
	public const int NG_REQ_GETSEVENTASKLIST = (int)NET_ID_DEFINE.ID.ReqSevenDayTasks;
	public const int NG_ACK_GETSEVENTASKLIST = (int)NET_ID_DEFINE.ID.AckSevenDayTasks;
	public const int NG_REQ_BUYSHOPBYDAY = (int)NET_ID_DEFINE.ID.ReqBuySevenDayShop;
	public const int NG_ACK_BUYSHOPBYDAY = (int)NET_ID_DEFINE.ID.AckBuySevenDayShop;
	public const int NG_REQ_GETASEVENTASKLIST = (int)NET_ID_DEFINE.ID.ReqASevenDayTasks;
	public const int NG_ACK_GETASEVENTASKLIST = (int)NET_ID_DEFINE.ID.AckASevenDayTasks;
	public const int NG_REQ_ASEVENTASKREWARD = (int)NET_ID_DEFINE.ID.ReqASevenDayTaskBox;
	public const int NG_ACK_ASEVENTASKREWARD = (int)NET_ID_DEFINE.ID.AckASevenDayTaskBox;
	public const int NG_REQ_ASEVENTASKQIANJIN = (int)NET_ID_DEFINE.ID.ReqASevenDayTaskQianJin;
	public const int NG_ACK_ASEVENTASKQIANJIN = (int)NET_ID_DEFINE.ID.AckASevenDayTaskQianJin;
	/// <summary>
	/// Also a notification id with no request paired to it, unlike the NG_ACK_ASEVENTASKQIANJIN
	/// reply above it.
	/// </summary>
	public const int NG_ACK_QIANJIN_YUANBAO = (int)NET_ID_DEFINE.ID.NtyQianJinYuanBao;
	/// <summary>
	/// The TYPE_REQ_ values are the message type written into the head, the connType argument of
	/// NetManager.SendProtocolToGS. All ten equal that method's default of 4, so passing one gives
	/// the same head as leaving the argument out. Each NG_REQ_ id has one of them;
	/// GST_REQ_TASKCOMPLETE has none.
	/// </summary>
	public const int TYPE_REQ_ASEVENTASKQIANJIN = 4;
	public const int TYPE_REQ_ASEVENTASKREWARD = 4;
	public const int TYPE_REQ_BUYSHOPBYDAY = 4;
	public const int TYPE_REQ_C2SINTRO = 4;
	public const int TYPE_REQ_D_GETTASK = 4;
	public const int TYPE_REQ_GETASEVENTASKLIST = 4;
	public const int TYPE_REQ_GETLASTINTRO = 4;
	public const int TYPE_REQ_GETSEVENTASKLIST = 4;
	public const int TYPE_REQ_GETTASK = 4;
	public const int TYPE_REQ_TASKAWARD = 4;
}
