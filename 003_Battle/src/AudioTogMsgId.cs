/// <summary>
/// Switches of the audio settings window, by the SysSwitch id that SetToggleComponent takes them
/// under: the mask, music, effect and fight-picture toggles, the weather (20) and the voice chat
/// channels (13 to 16).
/// </summary>
public enum AudioTogMsgId
{
	BattleEffect = 3,
	Effect = 2,
	MaskPlayer = 0,
	Music = 1,
	WORLDYY = 15,
	WORLDYYMIC = 16,
	Weather = 20,
	YY = 13,
	YYMIC = 14,
}
