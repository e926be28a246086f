/// <summary>
/// Role info kinds of SendRolesShowInfo.
/// </summary>
public enum ROLE_INFO_TYPE
{
	ENM_ROLE_INFO_TYPE_CAMP_RANK = 1,
}
