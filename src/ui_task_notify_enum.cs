/// <summary>
/// Notification ids of a task row. general_show_items is the reward fly-in that ErrorCodeWnd
/// plays (NotifyEnum.ShowItemCoinCollectAnim).
/// </summary>
public enum ui_task_notify_enum
{
	general_show_items = NotifyEnum.ShowItemCoinCollectAnim,
}
