/// <summary>
/// Notification ids of the arena window. Ids that pair only inside this holder take 0x301F00+n, a
/// range no other id uses; MSG_TEST_EMBATTLE, which ArenaWnd compares as a short, takes 0x1F00+n,
/// a block no other id uses.
/// </summary>
public enum NOTICEENUM
{
	ARENABATTLELOSE_READ = 0x301F01,
	ARENABATTLE_READ = 0x301F02,
	ARENADEFENSE_INFO = 0x301F03,
	ARENARANKS_READ = 0x301F04,
	ARENAREPORT_READ = 0x301F05,
	ARENASIXBATTLEREPORT_READ = 0x301F06,
	ARENA_ADDRESS_PROMPT = 0x301F07,
	ARENA_PARK = 0x301F08,
	MSG_TEST_EMBATTLE = 0x1F09,
	RANK_READ = 0x301F0A,
}
