/// <summary>
/// Result codes (head.uMsgErrno) of the camp grain acks.
/// </summary>
public enum Errocode
{
	SUCCESS = 0,
	BUYTIMEISFULL = 1,
}
