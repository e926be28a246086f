/// <summary>
/// UI sound ids of the camp grain window (Sound table ids).
/// </summary>
public static class AudioOther
{
	public const int ButtonClick = 1001;
	public const int Click = 1001;
}
