/// <summary>
/// Reply commands of a friend operation.
/// </summary>
public enum NG_OPREPLY
{
	NG_OPREPLY_OK = 0,
	NG_OPREPLY_CANCEL = 1,
	NG_OPREPLY_CANCEL_ALL = 2,
}
