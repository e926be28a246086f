/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// SkillTreeProxy uses. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one place.
/// </summary>
public enum GSCmdID
{
	NGREQ_ROLESKILL = (int)NET_ID_DEFINE.ID.ReqGetRoleSkills,
	NGACK_ROLESKILL = (int)NET_ID_DEFINE.ID.AckGetRoleSkills,
	NGREQ_UPDATESKILL = (int)NET_ID_DEFINE.ID.ReqUpdateRoleSkills,
	NGACK_SKILLSHARE = (int)NET_ID_DEFINE.ID.AckUpdateRoleSkills,
	NGACK_REFRESHSKILL = (int)NET_ID_DEFINE.ID.AckUpdateEquipRoleSkills,
	NGREQ_RESETSKILL = (int)NET_ID_DEFINE.ID.ReqResetRoleSkills,
	NGACK_RESETSKILL = (int)NET_ID_DEFINE.ID.AckResetRoleSkills,
}
