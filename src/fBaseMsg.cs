/// <summary>
/// Session id of the camp act role rank request.
/// </summary>
public enum fBaseMsg
{
	CLIENT_MSG_CAMP_ACT_ROLE_RANK = 1,
}
