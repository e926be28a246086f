/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// LotteryProxy, MailProxy use. Wire ids come from NET_ID_DEFINE.ID, so each value is written in
/// one place.
/// </summary>
public enum PROTO_ID
{
	PROTO_NG_REQ_MAIL_LIST = (int)NET_ID_DEFINE.ID.ReqMailList,
	PROTO_NG_ACK_MAIL_LIST = (int)NET_ID_DEFINE.ID.AckMailList,
	PROTO_NG_REQ_MAIL_INFO = (int)NET_ID_DEFINE.ID.ReqMailInfo,
	PROTO_NG_ACK_MAIL_INFO = (int)NET_ID_DEFINE.ID.AckMailInfo,
	PROTO_NG_REQ_SEND_MAIL = (int)NET_ID_DEFINE.ID.ReqSendMail,
	PROTO_NG_ACK_SEND_MAIL = (int)NET_ID_DEFINE.ID.AckSendMail,
	PROTO_NG_REQ_OPERATE_MAIL = (int)NET_ID_DEFINE.ID.ReqOperateMail,
	PROTO_NG_ACK_OPERATE_MAIL = (int)NET_ID_DEFINE.ID.AckOperateMail,
	PROTO_NG_NTY_UPDATE_MAIL = (int)NET_ID_DEFINE.ID.GSNtyUpdateMail,
	PROTO_NG_REQ_LOTTERY_INFO = (int)NET_ID_DEFINE.ID.ReqGetLotteryInfo,
	PROTO_NG_ACK_LOTTERY_INFO = (int)NET_ID_DEFINE.ID.AckGetLotteryInfo,
	PROTO_NG_REQUEST_LOTTERY = (int)NET_ID_DEFINE.ID.ReqRequestLottery,
	PROTO_NG_ACK_REQUEST_LOTTERY = (int)NET_ID_DEFINE.ID.AckRequestLottery,
	PROTO_NG_REQ_LOGIN_LOTTERY_INFO = (int)NET_ID_DEFINE.ID.ReqGetLoginLotteryInfo,
	PROTO_NG_ACK_LOGIN_LOTTERY_INFO = (int)NET_ID_DEFINE.ID.AckGetLoginLotteryInfo,
	PROTO_NG_REQUEST_LOGIN_LOTTERY = (int)NET_ID_DEFINE.ID.ReqRequestLoginLottery,
	PROTO_NG_ACK_REQUEST_LOGIN_LOTTERY = (int)NET_ID_DEFINE.ID.AckRequestLoginLottery,
}
