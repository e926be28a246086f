/// <summary>
/// How a battle actor moves to a spot.
/// </summary>
public enum ActorMoveMode
{
	NONE = 0,
	Fast = 1,
	Instant = 2,
}
