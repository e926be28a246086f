/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// FriendProxy uses. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one place.
/// Client-only codes (never on the wire) take 0x300B00+n, a range no other id uses.
/// FriendFightTimes and FriendOpenLevel are RoleBase rows (FriendProxy reads them with getRoleBase).
/// </summary>
public enum EMessageCode
{
	NGMsgOK = 0,
	FriendFightTimes = (int)SanGuo.DB.RoleBase.EnumKeys.ROLEBASE_FRIENDHELPTIMESONECD,
	FriendOpenLevel = (int)SanGuo.DB.RoleBase.EnumKeys.ROLEBASE_FRIENDUNLOCKLEVEL,
	HeroHasInArmy = 0x300B03,
	NGMsgInvalidHero = 0x300B04,
	NGMsgSetEmployHero = 0x300B05,
}
