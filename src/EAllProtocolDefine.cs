/// <summary>
/// Notification ids of the hero and appoint windows. Ids that pair only inside this holder take
/// 0x302B00+n, a range no other id uses.
/// </summary>
public enum EAllProtocolDefine
{
	PID_HERO_BONUS_POINT_UPGRADE_SC = 0x302B01,
	// The office data and the office-open replies, as HeroOfficeProxy sends them.
	PID_REPUTE_DATA_SC = (int)NET_ID_DEFINE.ID.AckOfficeInfo,
	PID_REPUTE_GRADE_CHANGE_SC = (int)NET_ID_DEFINE.ID.AckOfficeOpen,
	PID_HERO_LEVELUP_SC = (int)NET_ID_DEFINE.ID.AckHeroLevelUp,
}
