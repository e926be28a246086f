/// <summary>
/// Money kinds of a sweep drop.
/// </summary>
public enum MoneyType
{
	MT_GOLD = 1,
}
