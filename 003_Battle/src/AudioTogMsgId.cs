/// <summary>
/// Switches of the audio settings window.
/// </summary>
public enum AudioTogMsgId
{
	BattleEffect = 1,
	Effect = 2,
	MaskPlayer = 3,
	Music = 4,
	WORLDYY = 5,
	WORLDYYMIC = 6,
	Weather = 7,
	YY = 8,
	YYMIC = 9,
}
