/// <summary>
/// Result codes (head.uMsgErrno) of the camp-through acks.
/// </summary>
public enum eResError
{
	RE_SUCCESS = 0,
}
