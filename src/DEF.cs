/// <summary>
/// Server result codes (head.uMsgErrno) that ArenaProxy tells apart. Their values are not in the
/// client; each only has to differ from 0 (success) and from the other.
/// </summary>
public class DEF
{
	public enum ERROR_CAUSE
	{
		ARENA_MATCH_LIST_TARGET_CHANGED = 1,
		RES_NOT_ENOUGH = 2,
	}
}
