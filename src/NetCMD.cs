/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// CampThroughProxy uses. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one
/// place.
/// </summary>
public enum NetCMD
{
	CMD_CS_GET_CAMP_THROUGH_INFO = (int)NET_ID_DEFINE.ID.ReqCampThroughInfo,
	CMD_CS_GET_CAMP_THROUGH_INFO_ACK = (int)NET_ID_DEFINE.ID.AckCampThroughInfo,
	CMD_CS_START_CAMP_THROUGH = (int)NET_ID_DEFINE.ID.ReqStartCampThrough,
	CMD_CS_START_CAMP_THROUGH_ACK = (int)NET_ID_DEFINE.ID.AckStartCampThrough,
	CMD_CS_ONCE_MORE_NUM = (int)NET_ID_DEFINE.ID.ReqOnceMoreNum,
	CMD_CS_ONCE_MORE_NUM_ACK = (int)NET_ID_DEFINE.ID.AckOnceMoreNum,
	CMD_CS_RESET_CAMP_THROUGH = (int)NET_ID_DEFINE.ID.ReqResetCampThrough,
	CMD_CS_RESET_CAMP_THROUGH_ACK = (int)NET_ID_DEFINE.ID.AckResetCampThrough,
	CMD_CS_GET_CAMP_THROUGH_REWARD = (int)NET_ID_DEFINE.ID.ReqGetClearanceReward,
	CMD_CS_GET_CAMP_THROUGH_REWARD_ACK = (int)NET_ID_DEFINE.ID.AckGetClearanceReward,
}
