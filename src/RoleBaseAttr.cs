/// <summary>
/// RoleBase config row ids.
/// </summary>
public enum RoleBaseAttr
{
	LEGION_CHECKPOINT = (int)SanGuo.DB.RoleBase.EnumKeys.ROLEBASE_BACKREWARDOPENLV,
	MOUNT = (int)SanGuo.DB.RoleBase.EnumKeys.ROLEBASE_MOUNTSOPENLEVEL,
}
