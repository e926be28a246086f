/// <summary>
/// Lucky-value kinds of the bag.
/// </summary>
public enum EBattleEquipQuality
{
	EArcheryLucky = 1,
}
