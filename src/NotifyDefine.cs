/// <summary>
/// Notification ids of the seven-day task and guide windows. Ids that pair only inside this holder
/// take 0x302500+n, a range no other id uses.
/// </summary>
public static class NotifyDefine
{
	public const int GO_TO_HOME = 0x302501;
	public const int MAINPVEUIWND_PLAYGUIDE = 0x302502;
	public const int FLOAT_MESSAGE = NotifyEnum.ShowTextTips;
	public const int ITEM_COIN_COLLECT_MSG = NotifyEnum.ShowItemCoinCollectAnim;
}
