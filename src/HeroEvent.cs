/// <summary>
/// Notification id of the embattle window. Ids that pair only inside this holder take 0x304200+n, a
/// range no other id uses.
/// </summary>
public enum HeroEvent
{
	CARD_EMBATTLE_LOAD = 0x304201,
}
