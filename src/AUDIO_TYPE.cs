/// <summary>
/// UI sound ids of the hero recruit window (Sound table ids).
/// </summary>
public static class AUDIO_TYPE
{
	public const int CLICK = 1001;
	public const int ERROR = 1002;
}
