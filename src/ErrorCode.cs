/// <summary>
/// Result code of the bag and artifact acks (head.uMsgErrno) and their connection type.
/// </summary>
public class ErrorCode
{
	public const int ERR_SUCCEED = 0;

	/// <summary>
	/// Connection type, the third argument of NetManager.SendProtocolToGS: 4, the game server, the
	/// value the 143 other calls pass as a literal.
	/// </summary>
	public enum HttpPort
	{
		Bag = 4,
	}
}
