/// <summary>
/// Refresh notifications of the turntable window (PlayerTurntableWnd). Their sender is not in the
/// client, so the ids take 0x305000+n, a range no other id uses.
/// </summary>
public enum Command
{
	UI_LOGIC_REFRESH_AWARDPOND_RECORD = 0x305001,
	UI_LOGIC_REFRESH_MAIN_TURNTABLE_LOG = 0x305002,
	UI_LOGIC_REFRESH_MAIN_TURNTABLE_PANEL = 0x305003,
	UI_LOGIC_REFRESH_AWARDPOND = 0x305004,
}
