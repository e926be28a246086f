/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// EquipmentProxy, FBShareProxy, GameServerProxy use. Wire ids come from NET_ID_DEFINE.ID, so each
/// value is written in one place.
/// </summary>
public enum NET_ID_ACK
{
	NetMsgKeepAlive = (int)NET_ID_DEFINE.ID.AckMsgKeepAlive,
	NetMsgReloginGame = (int)NET_ID_DEFINE.ID.AckReloginGame,
	NtyMsgLoginGame = (int)NET_ID_DEFINE.ID.AckLoginGame,
	NtyMsgLogoutGame = (int)NET_ID_DEFINE.ID.NtyMsgLogoutGame,
	NetAckEquipUpLevel = (int)NET_ID_DEFINE.ID.AckEquipUpLevel,
	NetAckEquipUpgrade = (int)NET_ID_DEFINE.ID.AckEquipUpgrade,
	NetAckEquipQuench = (int)NET_ID_DEFINE.ID.AckEquipQuench,
	NetAckEquipGemInsert = (int)NET_ID_DEFINE.ID.AckEquipGemInsert,
	NetAckEquipGemUpgrade = (int)NET_ID_DEFINE.ID.AckEquipGemUpgrade,
	NetAckKeyBuff = (int)NET_ID_DEFINE.ID.AckGetBuffByKey,
	NetAckShareInfo = (int)NET_ID_DEFINE.ID.AckShareInfo,
	NetAckShareReport = (int)NET_ID_DEFINE.ID.AckShareReport,
	AckShareReward = (int)NET_ID_DEFINE.ID.AckShareReward,
}
