/// <summary>
/// Notification ids of a task row. Ids that pair only inside this holder take 0x303E00+n, a range
/// no other id uses.
/// </summary>
public enum ui_task_notify_enum
{
	general_show_items = 0x303E01,
}
