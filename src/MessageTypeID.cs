/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// EmbattleProxy uses. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one place.
/// Client-only codes (never on the wire) take 0x300F00+n, a range no other id uses.
/// </summary>
public enum MessageTypeID
{
	MSG_GS_EMBATTLE_SAVE = (int)NET_ID_DEFINE.ID.AckHeroSaveCamp,
	MSG_GS_MATRIX_INFO = (int)NET_ID_DEFINE.ID.AckMatrixForm,
	MSG_GS_Camp_INFO = (int)NET_ID_DEFINE.ID.AckTrialsStoreData,
	// The contest's form save reply (an NGAckSaveForm); no wire id carries it: the trial's camp
	// reply (AckTrialsSetCamp) is empty and goes to HeroTrialProxy.
	MSG_GS_Camp_SAVE = 0x300F02,
	MSG_GS_EMBATTLE_ADD = 0x300F01,
}
