/// <summary>
/// FunctionOpen table row ids.
/// </summary>
public enum FunctionOpenId
{
	FUNC_OPEN_ALTAR = 1,
	FUNC_OPEN_ARENA = 2,
}
