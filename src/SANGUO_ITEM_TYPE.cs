/// <summary>
/// Item kinds.
/// </summary>
public static class SANGUO_ITEM_TYPE
{
	public const int SANGUO_ITEM_EQUIP = 1;
}
