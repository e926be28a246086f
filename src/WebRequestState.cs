/// <summary>
/// States of a DynamicResLoad request.
/// </summary>
public enum WebRequestState
{
	NONE = 0,
	WAITING = 1,
	LOADING = 2,
	RESPONSING = 3,
	COMPLETED = 4,
	EXCEPTION = 5,
}
