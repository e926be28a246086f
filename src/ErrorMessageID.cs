/// <summary>
/// Notification ids that RecyclingProxy sends.
/// </summary>
public enum ErrorMessageID
{
	TIPS_COOKING_FLY_GIFT = NotifyEnum.ShowItemCoinCollectAnim,
}
