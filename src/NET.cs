/// <summary>
/// Result code of the army proxies.
/// </summary>
public static class NET
{
	public const int CS_SUCCESS = 0;
}
