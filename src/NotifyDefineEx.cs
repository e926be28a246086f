/// <summary>
/// Notification ids of the breakout (invade) window. Ids that pair only inside this holder take
/// 0x301400+n, a range no other id uses.
/// </summary>
public static class NotifyDefineEx
{
	/// <summary>
	/// Ids local to this holder run from 0x301401 to 0x30140E without a gap, one per breakout
	/// event; an added one takes 0x30140F so no two names here share a value.
	/// </summary>
	public const int ACK_GET_INVADE_HURT_RANK_FIGHT_AWARD_INFO = 0x301401;
	public const int BREAKOUT_INFO_UI_CHANGE_NTF = 0x301402;
	public const int BREAKOUT_LOSE_CONDITION_NTF = 0x301403;
	public const int BREAKOUT_LOST_NTF = 0x301404;
	public const int BREAKOUT_LUMBERMILL_RESOURCE_CHANGE_NTF = 0x301405;
	public const int BREAKOUT_NPC_ALPHA_NTF = 0x301406;
	public const int BREAKOUT_NPC_DIE_NTF = 0x301407;
	public const int BREAKOUT_NPC_HURT_NTF = 0x301408;
	public const int BREAKOUT_NPC_INIT_NTF = 0x301409;
	public const int BREAKOUT_REMAIN_NPC_NUM_CHANGE_NTF = 0x30140A;
	public const int BREAKOUT_TIMES_CHANGE_NTF = 0x30140B;
	public const int BREAKOUT_TIMES_STATE_CHANGE_NTF = 0x30140C;
	public const int BREAKOUT_WAREHOUSE_RESOURCE_CHANGE_NTF = 0x30140D;
	public const int BREAKOUT_WIN_NTF = 0x30140E;
	/// <summary>
	/// The last four are invade reply ids of NET_ID_DEFINE.ID cast to int, so the window hears
	/// those replies under the very number the network layer delivers them with.
	/// </summary>
	public const int ACK_INVADE_FIGHT_AWARD_STATUS = (int)NET_ID_DEFINE.ID.AckInvadeFightAwardStatus;
	public const int ACK_GET_INVADE_BASIC_INFO = (int)NET_ID_DEFINE.ID.AckInvadeBasicInfo;
	public const int ACK_GET_INVADEEVENT_INFO = (int)NET_ID_DEFINE.ID.AckInvadeEventInfo;
	public const int ACK_GET_INVADE_WAVE_INFO = (int)NET_ID_DEFINE.ID.AckInvadeWaveInfo;
}
