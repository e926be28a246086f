/// <summary>
/// Notification ids of the lottery and magical box windows. Ids that pair only inside this holder
/// take 0x302900+n, a range no other id uses; HIDE_SCENE_LOADINGWND is the scene-cover fade-out
/// that TopLoadingWnd takes (1245187, sent as a literal elsewhere).
/// </summary>
public enum GUIEvent
{
	CLOSE_JU_BAO = 0x302901,
	CLOSE_LOGIN_JU_BAO = 0x302902,
	HIDE_SCENE_LOADINGWND = 1245187,
}
