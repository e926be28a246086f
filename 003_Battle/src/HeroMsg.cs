/// <summary>
/// Notification ids of the hero soul and talent windows. Ids that pair only inside this holder take
/// 0x302F00+n, a range no other id uses.
/// </summary>
public static class HeroMsg
{
	public const int HMSG_HEROFIGHTSOULUP = 0x302F01;
	public const int HMSG_ITEM_LIST = 0x302F02;
	public const int HMSG_TALENT_UPGRADE = 0x302F03;
}
