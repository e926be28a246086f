/// <summary>
/// Notification ids that PromotionsProxy sends. Ids that pair only inside this holder take
/// 0x302E00+n, a range no other id uses.
/// </summary>
public enum SanguoViewNotify
{
	UI_PROMOTIONAL_HEADLINE = 0x302E01,
	UI_PROMOTIONAL_LIMITGIFT = 0x302E02,
	UI_PROMOTIONAL_RECHARGESUPERHEART = 0x302E03,
	UI_PRO_SEVENDAYTASK = 0x302E04,
}
