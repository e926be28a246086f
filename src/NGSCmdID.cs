/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// CampGrainProxy uses. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one place.
/// </summary>
public enum NGSCmdID
{
	NG_GC_ROLES_SHOW_INFO = (int)NET_ID_DEFINE.ID.AckRolesShowInfo,
	NG_GC_GET_TRADE_ROLES = (int)NET_ID_DEFINE.ID.AckRolesFormInfo,
	NG_C_CAMP_ACTIVITY_CAMP_RANK = (int)NET_ID_DEFINE.ID.ReqCampActCampRank,
	NG_S_CAMP_ACTIVITY_CAMP_RANK = (int)NET_ID_DEFINE.ID.AckCampActCampRank,
	NG_C_CAMP_ACTIVITY_ROLE_RANK = (int)NET_ID_DEFINE.ID.ReqCampActRoleRank,
	NG_S_CAMP_ACTIVITY_ROLE_RANK = (int)NET_ID_DEFINE.ID.AckCampActRoleRank,
	NG_C_CAMP_GRAIN_INFO = (int)NET_ID_DEFINE.ID.ReqCampGrainInfo,
	NG_S_CAMP_GRAIN_INFO = (int)NET_ID_DEFINE.ID.AckCampGrainInfo,
	NG_C_CAMP_GRAIN_START = (int)NET_ID_DEFINE.ID.ReqCampGrainStart,
	NG_S_CAMP_GRAIN_START = (int)NET_ID_DEFINE.ID.AckCampGrainStart,
	NG_C_CAMP_GRAIN_SELF_CAR = (int)NET_ID_DEFINE.ID.ReqCampGrainSelfCar,
	NG_S_CAMP_GRAIN_SELF_CAR = (int)NET_ID_DEFINE.ID.AckCampGrainSelfCar,
	NG_C_CAMP_GRAIN_ROB = (int)NET_ID_DEFINE.ID.ReqCampGrainRob,
	NG_S_CAMP_GRAIN_ROB = (int)NET_ID_DEFINE.ID.AckCampGrainRob,
	NG_C_CAMP_BUY_GRAIN_COUNT = (int)NET_ID_DEFINE.ID.ReqBuyCampGrainRobCount,
	NG_S_CAMP_BUY_GRAIN_COUNT = (int)NET_ID_DEFINE.ID.AckBuyCampGrainRobCount,
}
