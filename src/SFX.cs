/// <summary>
/// UI sound ids of the seven-day task windows (Sound table ids).
/// </summary>
public static class SFX
{
	public const int GeneralButton = 1001;
	public const int GeneralButton2 = 1002;
	public const int GeneralButton_Return = 700007;
}
