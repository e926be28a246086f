/// <summary>
/// FunctionOpen table row ids.
/// </summary>
public enum FunctionOpenId
{
	FUNC_OPEN_ALTAR = (int)SanGuo.DB.FunctionOpen.EnumKeys.FUNCTIONOPEN_PROCEDURE_NEED_SPECIALSHOP,
	FUNC_OPEN_ARENA = (int)SanGuo.DB.FunctionOpen.EnumKeys.FUNCTIONOPEN_PROCEDURE_NEED_ARENA,
}
