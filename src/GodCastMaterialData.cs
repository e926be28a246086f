/// <summary>
/// One material of a god-cast (plate) upgrade as the material item shows it: value is the count
/// the upgrade needs and maxValue the count the player owns.
/// </summary>
public class GodCastMaterialData
{
    public int tid;
    public string icon;
    public int star;
    public int value;
    public int maxValue;
}
