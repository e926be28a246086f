/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// RecyclingProxy uses. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one place.
/// </summary>
public enum RecyclingEvent
{
	NG_REQ_EQUIPRECYCLE = (int)NET_ID_DEFINE.ID.ReqEquipRecycle,
	NG_ACK_EQUIPRECYCLE = (int)NET_ID_DEFINE.ID.AckEquipRecycle,
}
