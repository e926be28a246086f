/// <summary>
/// Notification ids that ArenaWnd sends. Ids that pair only inside this holder take 0x303900+n, a
/// range no other id uses.
/// </summary>
public enum Notifies
{
	MSG_GUIDE_OPERATIONCOMPLETION = 0x303901,
	OBSERVER_ARENA_GETINFO = 0x303902,
}
