/// <summary>
/// Notification ids of the arena window: the replies ArenaProxy passes on (and the arena lineup
/// EmbattleProxy passes on) under the ids it sends them with. Ids that pair only inside this
/// holder take 0x301F00+n, a range no other id uses; MSG_TEST_EMBATTLE, which ArenaWnd compares
/// as a short, takes 0x1F00+n, a block no other id uses.
/// </summary>
public enum NOTICEENUM
{
	ARENABATTLELOSE_READ = (int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_FIGHT_HIGH,
	ARENABATTLE_READ = (int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_BATTLE,
	ARENADEFENSE_INFO = (int)MessageTypeID.MSG_GS_MATRIX_INFO,
	ARENARANKS_READ = (int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_RANKS,
	ARENAREPORT_READ = (int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_REPORTS,
	ARENASIXBATTLEREPORT_READ = (int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_SINGLE_RECORD_REPORT,
	ARENA_ADDRESS_PROMPT = 0x301F07,
	ARENA_PARK = (int)ServiceProtocl.MSGCodeEnd.ID_ACK_PAY_FIGHTTIMES,
	MSG_TEST_EMBATTLE = 0x1F09,
	RANK_READ = (int)ServiceProtocl.MSGCodeEnd.ID_ACK_ARENA_INFO,
}
