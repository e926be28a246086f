/// <summary>
/// Notification ids used by several windows. Ids that pair only inside this holder take 0x301300+n,
/// a range no other id uses.
/// </summary>
public static class NotifyConst
{
	public const int NOTIFY_ADD_LG_WAR_CHAT = 0x301301;
	public const int NOTIFY_EXIT_LG_WAR_CHAT = 0x301302;
	public const int NOTIFY_EXIT_LG_WAR_CHAT_ROLE = 0x301303;
	public const int NOTIFY_UPDATE_LG_WAR_CHAT = 0x301304;
	public const int NOTIFY_UPDATE_LG_WAR_CHAT_ROLE = 0x301305;
	public const int ON_GUIDE_FORCE_COUNTINUE = 0x301306;
	// The hero trial's window hears what HeroTrialProxy sends after each reply, under the request's id.
	public const int OnResHeroTrialScene = (int)MsgID.MSG_TRIALS;
	public const int OnResTrialHeroChallengeRepayVip = (int)MsgID.MSG_TRIALS_RELIVE_HERO;
	public const int OnResTrialHeroChallengeSweeprobotic = (int)MsgID.MSG_TRIALS_SWEET;
	public const int OnTrialBattleOver = (int)MsgID.MSG_TRIALACOUNTREST;
	public const int OnTrialEnemyHeroDataUpdate = (int)MsgID.MSG_TRIALS_ITEM_DETAIL;
	public const int RES_DEF_TIMES = 0x30130C;
	public const int RES_LF_ATT_MEM_INFO = (int)NET_ID_DEFINE.ID.LFAckUserList;
	public const int RES_LF_CHALLENGE_CITY_START = 0x30130E;
	public const int RES_UPGRADE_LEVEL = 0x30130F;
	public const int RefreshLegionCampPoint = 0x301310;
	public const int ReqLgFFightStop = 0x301311;
	public const int RES_LF_CITY_INFO = (int)NET_ID_DEFINE.ID.LFAckCityInfo;
	public const int SCENE_LOADING_FADEIN = TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN;
	public const int OpenSceneLoading = TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN;
	public const int OPEN_JXTOP_LEADING_WND = TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN;
	public const int UI_MESSAGE = NotifyEnum.ShowTextTips;
	public const int UI_ADDMESSAGETANSHUANGI = NotifyEnum.ShowTextTips;
	public const int UI_COIN_LACK = NotifyEnum.ShowCoinGetTips;
}
