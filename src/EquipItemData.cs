/// <summary>
/// One equipment cell: the equipment row, its id and whether the add sign shows.
/// </summary>
public class EquipItemData
{
    public int tid;
    public int equipId;
    public bool add;
}
