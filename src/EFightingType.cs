/// <summary>
/// Fight kinds of the top PVP rival window.
/// </summary>
public enum EFightingType
{
	FIGHTING_TYPE_SUPER_GROUP = 1,
	FIGHTING_TYPE_TENGHUJIAOLONG = 2,
	FIGHTING_TYPE_ZHENLONGQIXIANG = 3,
}
