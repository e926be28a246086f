/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// FriendProxy uses. Wire ids come from NET_ID_DEFINE.ID, so each value is written in one place.
/// Client-only codes (never on the wire) take 0x300B00+n, a range no other id uses.
/// </summary>
public enum EMessageCode
{
	NGMsgOK = 0,
	FriendFightTimes = 0x300B01,
	FriendOpenLevel = 0x300B02,
	HeroHasInArmy = 0x300B03,
	NGMsgInvalidHero = 0x300B04,
	NGMsgSetEmployHero = 0x300B05,
}
