/// <summary>
/// Notification ids of the embattle window. Ids that pair only inside this holder take 0x303300+n,
/// a range no other id uses.
/// </summary>
public enum EmbattleEvent
{
	MSG_OPENBATTLEWND = 0x303301,
	MSG_REFRESHFRIENDHERO = 0x303302,
	REFRESH_EMBATTLE = 0x303303,
}
