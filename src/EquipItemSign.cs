/// <summary>
/// Marks on an equip slot.
/// </summary>
public enum EquipItemSign
{
	none = 0,
	lift = 1,
	higherUp = 2,
	higherEquip = 3,
}
