/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// CampProxy uses. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one place.
/// </summary>
public enum GSPacketPort
{
	PORT_GC_ROLES_SHOWINFO_REQ = (int)NET_ID_DEFINE.ID.ReqRolesShowInfo,
	PORT_GC_ROLES_SHOWINFO_ACK = (int)NET_ID_DEFINE.ID.AckRolesShowInfo,
}
