/// <summary>
/// Client cache keys.
/// </summary>
public enum EnumCacheKey
{
	ECACHEKEY_WND_BAGLIST = 1,
}
