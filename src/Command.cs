/// <summary>
/// Refresh notifications of the turntable window (PlayerTurntableWnd): LegionCheckpointProxy hands
/// on each roulette reply under its message id.
/// </summary>
public enum Command
{
	/// <summary>The wheel's slots came (base info).</summary>
	UI_LOGIC_REFRESH_AWARDPOND_RECORD = (int)GAME_CMD.GST_GET_ROULETTE_BASEINFO_ACK,
	/// <summary>The log of turns came.</summary>
	UI_LOGIC_REFRESH_MAIN_TURNTABLE_LOG = (int)GAME_CMD.GST_ACK_ROULETTE_LOG_ACK,
	/// <summary>A turn's items came.</summary>
	UI_LOGIC_REFRESH_MAIN_TURNTABLE_PANEL = (int)GAME_CMD.GST_ACK_ROULETTE_ACK,
	/// <summary>The prize pool was pushed.</summary>
	UI_LOGIC_REFRESH_AWARDPOND = (int)GAME_CMD.GST_NTY_ROULETTE_PRIZEPOOL_NTF,
}
