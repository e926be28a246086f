/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// EmbattleProxy uses. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one place.
/// </summary>
public static class GS_PROTOCOL
{
	public const int GS_REQ_EMBATTLE_SAVE = (int)NET_ID_DEFINE.ID.ReqHeroSaveCamp;
	public const int GS_REQ_MATRIX_INFO = (int)NET_ID_DEFINE.ID.ReqMatrixForm;
	public const int GS_REQ_Camp_INFO = (int)NET_ID_DEFINE.ID.ReqTrialsStoreData;
	public const int GS_REQ_Camp_SAVE = (int)NET_ID_DEFINE.ID.ReqTrialsSetCamp;
}
