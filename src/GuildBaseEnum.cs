/// <summary>
/// GuildBase config row ids of guild ranks.
/// </summary>
public enum GuildBaseEnum
{
	brainman = 1,
	colonel = 2,
	tleader = 3,
}
