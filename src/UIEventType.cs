/// <summary>
/// Notification ids of the limit recruit box.
/// </summary>
public enum UIEventType
{
	PLAY_ITEMCOLLECT = NotifyEnum.ShowItemCoinCollectAnim,
}
