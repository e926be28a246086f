/// <summary>
/// UI sound ids of the camp resource window (Sound table ids).
/// </summary>
public static class AudioID
{
	public const int BCAMP_Res_Can = 1002;
	public const int BCAMP_Res_Click = 1001;
	public const int BCAMP_Res_Gold = 1002;
	public const int BCAMP_Res_Icon = 1002;
	public const int BTN_Close = 700007;
	public const int Click_Town = 1001;
	public const int UI_Change = 1002;
	public const int UI_Rank = 1002;
}
