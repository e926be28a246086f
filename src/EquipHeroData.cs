/// <summary>
/// A hero in the equipment screen's list: icon, star, job icon, level and whether it is in battle.
/// </summary>
public class EquipHeroData
{
    public ulong uid;
    public string icon;
    public int star;
    public string job;
    public int lv;
    public bool ifBattle;
}
