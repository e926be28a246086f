/// <summary>
/// UI sound ids of the talent card window (Sound table ids).
/// </summary>
public static class UIAUDIO
{
	public const int BACK = 700007;
	public const int BUTTON = 1001;
	public const int GIFT = 1002;
}
