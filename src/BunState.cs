/// <summary>
/// Bun (stamina gift) states.
/// </summary>
public enum BunState
{
	enough = 1,
}
