/// <summary>
/// Result code of the skill tree acks.
/// </summary>
public enum MSG_ERRNO
{
	ERR_NONE = 0,
}
