/// <summary>
/// A hero's level-up view: level and its cap, the experience needed and owned, and each base
/// property with what the next level adds.
/// </summary>
public class HeroUpgradeData
{
    public ulong uid;
    public int lv;
    public int maxLv;
    public int needExp;
    public int maxExp;
    public int hp;
    public int atk;
    public int def;
    public int matk;
    public int mdef;
    public int addHp;
    public int addAtk;
    public int addDef;
    public int addMatk;
    public int addMdef;
}
