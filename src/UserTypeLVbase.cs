/// <summary>
/// GuildBase config row id.
/// </summary>
public enum UserTypeLVbase
{
	GUILD_OPTEN = 1,
}
