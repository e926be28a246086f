/// <summary>
/// Gem icon sizes (pixels).
/// </summary>
public enum EnumGemIconSize
{
	EGIS_40 = 40,
	EGIS_94 = 94,
}
