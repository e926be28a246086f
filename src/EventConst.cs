/// <summary>
/// Notification ids that ResourceManager sends while loading and updating resources. Ids that pair
/// only inside this holder take 0x302000+n, a range no other id uses.
/// </summary>
public static class EventConst
{
	public const int RES_FONTS_LOADFINISH = 0x302001;
	public const int RES_LOAD_FINISH = 1048608;
	public const int RESPATCH_INIT_END = 1048609;
	public const int UPDATE_RESCHECK_END = SGNotificationDefine.NTF_LOGIN_UPDATE_OK;
	public const int UPDATE_CHECK_NO = SGNotificationDefine.NTF_LOGIN_UPDATE_CANCEL;
	public const int UPDATE_PROGRESS = SGNotificationDefine.NTF_LOGIN_UPDATE_RESOUCE;
	public const int UPDATE_ALL_RES_END = SGNotificationDefine.NTF_LOGIN_UPDATE_FINISH;
	public const int UPDATE_ONE_RES_FAIL = SGNotificationDefine.NTF_LOGIN_UPDATE_FAIL;
}
