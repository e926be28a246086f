using System.Collections.Generic;

/// <summary>
/// A hero as the formation's hero details show it: name, level, stars, grade, power, the main
/// values and the skill ids.
/// </summary>
public class EBHeroDate
{
    public int tid;
    public string name;
    public int lv;
    public int stars;
    public int grade;
    public int fighting;
    public int command;
    public int power;
    public int iq;
    public int hp;
    public int atk;
    public int def;
    public int matk;
    public int mdef;
    public List<int> skill = new List<int>();
}
