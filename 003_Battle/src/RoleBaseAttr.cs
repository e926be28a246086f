/// <summary>
/// RoleBase config row ids.
/// </summary>
public enum RoleBaseAttr
{
	LEGION_CHECKPOINT = 1,
	MOUNT = 2,
}
