/// <summary>
/// Countries (camps).
/// </summary>
public enum CountryEnum
{
	NEUTRAL = 0,
}
