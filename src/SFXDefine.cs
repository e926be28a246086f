/// <summary>
/// UI sound id of the sweep drop window (Sound table id).
/// </summary>
public static class SFXDefine
{
	public const int eSFXSound_cs_queding = 1001;
}
