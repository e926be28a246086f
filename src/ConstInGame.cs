/// <summary>
/// Sound ids and a notification id of the arena and camp windows. Ids that pair only inside this
/// holder take 0x304100+n, a range no other id uses.
/// </summary>
public static class ConstInGame
{
	public const int CAMP_WAR_FIGHT_END = 0x304101;
	public const int SOUND_UI_BUTTON = 1001;
	public const int SOUND_UI_WINDOW_CLOSE = 700007;
}
