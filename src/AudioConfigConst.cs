/// <summary>
/// UI sound ids of the flag and hero trial windows (Sound table ids).
/// </summary>
public static class AudioConfigConst
{
	public const int CLICK_BUTTON = 1001;
	public const int FLAGB = 1002;
	public const int FLAGS = 1002;
}
