/// <summary>
/// Notification ids of the embattle window. The battle opens once the friend heroes of the
/// formation are accepted (FriendProxy passes the reply on under its own id); ids that pair only
/// inside this holder take 0x303300+n, a range no other id uses.
/// </summary>
public enum EmbattleEvent
{
	MSG_OPENBATTLEWND = (int)NET_ID_DEFINE.ID.AckEmployForm,
	MSG_REFRESHFRIENDHERO = 0x303302,
	REFRESH_EMBATTLE = 0x303303,
}
