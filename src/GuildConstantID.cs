/// <summary>
/// GuildBase config row id.
/// </summary>
public enum GuildConstantID
{
	SAVE_STARS_KEY = 1,
}
