/// <summary>
/// Notification ids of the hero and appoint windows. Ids that pair only inside this holder take
/// 0x303200+n, a range no other id uses.
/// </summary>
public enum EMessengerType
{
	UI_Refresh_PopulationMoney = 0x303201,
	UI_Refresh_TimeTips = 0x303202,
}
