/// <summary>
/// Result codes (head.uMsgErrno) of the game-server login and create-role acks.
/// </summary>
public enum GameError
{
	ERROR_LOGINGAME_RESID_SUCCESS = 0,
	ERROR_LOGINGAME_RESID_SUCCESS_FIRST = 1,
	ERROR_CREATE_RESID_SUCCESS = 0,
}
