/// <summary>
/// UI sound ids of the advanced seven-day task window (Sound table ids).
/// </summary>
public static class AudioDefine
{
	public const int UI_NO = 1002;
	public const int UI_WND_CLOSE = 700007;
	public const int UI_YES = 1001;
}
