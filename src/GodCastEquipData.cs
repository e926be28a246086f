/// <summary>
/// Equipment shown in the god-cast view: its icon, star, level and name key.
/// </summary>
public class GodCastEquipData
{
    public string icon;
    public int star;
    public int lv;
    public string name;
}
