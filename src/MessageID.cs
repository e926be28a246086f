/// <summary>
/// Message ids (and the result and notification codes mixed in with them) under the names that
/// PVEUIWnd, RankProxy, RecyclingProxy use. Wire ids come from NET_ID_DEFINE.ID, so each value is
/// written in one place. Client-only codes (never on the wire) take 0x301000+n, a range no other id
/// uses.
/// </summary>
public static class MessageID
{
	public const int RESPOND_CHAPTER_PRIZE_BOX = (int)NET_ID_DEFINE.ID.AckChapterBox;
	// The guild list has come (RankProxy): the ranking window draws its guild rows again.
	public const int OPEN_GUILD_OR_ROSTER_LIST = 1179653;
	public const int OPEN_LISTTUNELFBOX = 0x301002;
}
