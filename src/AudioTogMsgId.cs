/// <summary>
/// Switches of the audio settings window, by the switch id that SetToggleComponent acts on:
/// 0 other players shown, 1 music, 2 sound effects, 3 battle effects, 13-16 the voice chat
/// channels (one at a time), 20 weather.
/// </summary>
public enum AudioTogMsgId
{
	MaskPlayer = 0,
	Music = 1,
	Effect = 2,
	BattleEffect = 3,
	YY = 13,
	YYMIC = 14,
	WORLDYY = 15,
	WORLDYYMIC = 16,
	Weather = 20,
}
