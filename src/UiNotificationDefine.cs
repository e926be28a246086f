/// <summary>
/// Notification ids of the recycling window. Ids that pair only inside this holder take 0x302A00+n,
/// a range no other id uses.
/// </summary>
public enum UiNotificationDefine
{
	HR_WndSignalSonWndComponent_ReturnToFatherWnd = 0x302A01,
	HR_WndSignalSonWndComponent_ReturnToFatherWnd1 = 0x302A02,
	Notification_HR_Ani_QuickTip_Open = 0x302A03,
	Notification_RefreshMoneyAni = 0x302A04,
	HR_Notification_AckEquipRecycle = (int)NET_ID_DEFINE.ID.AckEquipRecycle,
}
