/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// EquipmentProxy, FBShareProxy, GameServerProxy use. Wire ids come from NET_ID_DEFINE.ID, so each
/// value is written in one place.
/// </summary>
public enum NET_ID_REQ
{
	ReqMsgLogoutGame = (int)NET_ID_DEFINE.ID.ReqMsgLogoutGame,
	NetMsgKeepAlive = (int)NET_ID_DEFINE.ID.ReqMsgKeepAlive,
	NetMsgReloginGame = (int)NET_ID_DEFINE.ID.ReqReloginGame,
	ReqMsgLoginGame = (int)NET_ID_DEFINE.ID.ReqLoginGame,
	ReqCreateRole = (int)NET_ID_DEFINE.ID.ReqCreateRole,
	NetReqEquipUpLevel = (int)NET_ID_DEFINE.ID.ReqEquipUpLevel,
	NetReqEquipUpgrade = (int)NET_ID_DEFINE.ID.ReqEquipUpgrade,
	NetReqEquipQuench = (int)NET_ID_DEFINE.ID.ReqEquipQuench,
	NetReqEquipGemInsert = (int)NET_ID_DEFINE.ID.ReqEquipGemInsert,
	NetReqEquipGemUpgrade = (int)NET_ID_DEFINE.ID.ReqEquipGemUpgrade,
	NetReqKeyBuff = (int)NET_ID_DEFINE.ID.ReqGetBuffByKey,
	ReqMsgClientDeviceInfo = (int)NET_ID_DEFINE.ID.ReqReportDeviceInfo,
	ReqMsgRecordGuildPoint = (int)NET_ID_DEFINE.ID.ReqReportGuildPoint,
	ReqShareInfo = (int)NET_ID_DEFINE.ID.ReqShareInfo,
	ReqShareReport = (int)NET_ID_DEFINE.ID.ReqShareReport,
	ReqShareReward = (int)NET_ID_DEFINE.ID.ReqShareReward,
}
