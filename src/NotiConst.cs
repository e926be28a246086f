/// <summary>
/// Notification ids of the battle scene: the battle-ground acks that the proxies forward (wire
/// ids), the exits, and the loading screen. Ids that pair only inside this holder take 0x301100+n,
/// a range no other id uses.
/// </summary>
public static class NotiConst
{
	/// <summary>
	/// Local ids run from 0x301101 to 0x30110D in steps of one, so the next new local id here takes
	/// 0x30110E.
	/// </summary>
	public const int ACK_NEXT_FIGHT = 0x301101;
	public const int NTF_BATLE_FIGHT_EXIT = 0x301102;
	public const int NTF_EXIT_ACITIVITY_BATTLE_FIGHT = 0x301103;
	public const int NTF_EXIT_BOSS_PVE_FIGHT = 0x301104;
	public const int NTF_EXIT_COMM_PVE_FIGHT = 0x301105;
	public const int NTF_EXIT_Camp_Res_Battle = 0x301106;
	public const int NTF_EXIT_INVADE_FIGHT = 0x301107;
	public const int NTF_EXIT_LEAGUE_PVE_FIGHT = 0x301108;
	public const int NTF_EXIT_STAR_FIGHT = 0x301109;
	public const int NTF_EXIT_TEAMBATTLE_FIGHT = 0x30110A;
	public const int NTF_TRIALS_FIGHT_EXIT = 0x30110B;
	public const int NTF_WORLD_BOSS_FIGHT = 0x30110C;
	public const int TOP_LOADING_UPDATE_PROGRESS = 0x30110D;
	/// <summary>
	/// These reuse the wire ids of the battle-ground replies, so a proxy passes a reply on under
	/// the id it arrived with, and a changed NET_ID_DEFINE.ID value changes these too.
	/// </summary>
	public const int ACK_PVE_FIGHT = (int)NET_ID_DEFINE.ID.AckCarbonBattleGround;
	public const int ACK_ACITIVITY_BATTLE_FIGHT = (int)NET_ID_DEFINE.ID.AckAcitivityBattleGround;
	public const int ACK_TRIALS_FIGHT = (int)NET_ID_DEFINE.ID.AckTrialsBattleGround;
	public const int ACK_LEAGUE_PVE_FIGHT = (int)NET_ID_DEFINE.ID.AckOnLeaguePveBattleGround;
	public const int ACK_Camp_Res_Battle_Fight = (int)NET_ID_DEFINE.ID.AckBattleCampRes;
	public const int ACK_COMM_PVE_FIGHT = (int)NET_ID_DEFINE.ID.AckGetCommPveBattleGround;
	public const int ACK_BOSSPVE_FIGHT = (int)NET_ID_DEFINE.ID.AckFightPvebossBattleGround;
	/// <summary>
	/// This has the same value as NotificationDefine.ACK_FIGHT_WBOSS_BATTLE_GROUND, so listeners of
	/// either name hear the same notification.
	/// </summary>
	public const int ACK_WORLDBOSS_FIGHT = (int)NET_ID_DEFINE.ID.AckFightwbossBattleGround;
	public const int ACK_INVADE_FIGHT = (int)NET_ID_DEFINE.ID.AckInvadeGetGround;
	public const int ACK_StarBattle_Fight = (int)NET_ID_DEFINE.ID.AckGetStarFight;
	public const int ACK_TEAM_FIGHT = (int)NET_ID_DEFINE.ID.AckGetGround;
	public const int ACK_FIGHT_REPORT = (int)NET_ID_DEFINE.ID.AckFightReport;
	/// <summary>
	/// These are aliases, not new ids: the tip goes to the text-tip handler, and the loading start
	/// goes to TopLoadingWnd's scene-loading fade-in.
	/// </summary>
	public const int ERROR_SYSTEM_TIP = NotifyEnum.ShowTextTips;
	public const int TOP_LOADING_BEGIN_LOADING = TopLoadingWnd.MSG_OPEN_SCENELOADING_FADEIN;
}
