/// <summary>
/// Guide switch value.
/// </summary>
public static class EnableType
{
	public const int EnableTrue = 1;
}
