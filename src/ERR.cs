/// <summary>
/// Result code of the embattle acks.
/// </summary>
public enum ERR
{
	NONE = 0,
}
