/// <summary>
/// Notification ids of the legion checkpoint and friend windows.
/// </summary>
public static class NotificationID
{
	/// <summary>
	/// These reuse the wire ids cast to int, so listeners hear a message under the number the
	/// network layer uses.
	/// </summary>
	public const int NG_ACK_OPEN_PVEBOSS = (int)NET_ID_DEFINE.ID.AckOpenPveboss;
	public const int NG_ACK_PVEBOSS_BASE_INFO = (int)NET_ID_DEFINE.ID.AckPvebossBaseInfo;
	public const int NG_ACK_SAVE_SPOT_STARS = (int)NET_ID_DEFINE.ID.AckSaveSpotStars;
	public const int NTY_LEAGUE_LEADER_RESET_PVEBOSS = (int)NET_ID_DEFINE.ID.NtyLeagueLeaderResetPVEBOSS;
	/// <summary>
	/// Aliases of NotifyEnum's ids, not new ones; sending either reaches its handlers.
	/// </summary>
	public const int ShowErrorCodeID = NotifyEnum.ShowErrCodeTip_1;
	public const int UI_SHOW_LEFT_INFO = NotifyEnum.ShowTextTips;
	public const int id_45574 = (int)NET_ID_DEFINE.ID.AckRolesShowInfo;
}
