/// <summary>
/// UI sound id of the icon and FAQ windows (Sound table id).
/// </summary>
public static class SFXID
{
	public const int SFX_UIButtonClick = 1001;
}
