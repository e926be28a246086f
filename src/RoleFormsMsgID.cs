/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// SnowManProxy uses. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one place.
/// </summary>
public enum RoleFormsMsgID
{
	MSGID_CLT2GS_REQ_ROLE_FORMS_INFO = (int)NET_ID_DEFINE.ID.ReqRoleFormsInfo,
	MSGID_GS2CLT_ACK_ROLE_FORMS_INFO = (int)NET_ID_DEFINE.ID.AckRoleFormsInfo,
}
