/// <summary>
/// Notification ids of the battle speed button. Ids that pair only inside this holder take
/// 0x303C00+n, a range no other id uses.
/// </summary>
public enum DialogEvent
{
	SHOWDIALOG = 0x303C01,
}
