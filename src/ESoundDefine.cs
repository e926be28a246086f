/// <summary>
/// UI sound id of the hero list window (Sound table id).
/// </summary>
public static class ESoundDefine
{
	public const int EUAT_Click_Close = 700007;
}
