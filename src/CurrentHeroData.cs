/// <summary>
/// What the current-hero panel shows of one hero: level and experience (as text, bar value and
/// numbers), power, grade, star, model key, coloured name and job icon.
/// </summary>
public class CurrentHeroData
{
    public int id;
    public string name;
    public int lv;
    public int star;
    public int grade;
    public int fighting;
    public string moder;
    public string profession;
    public bool is_leader;
    public string expLab;
    public float expSpr;
    public int curExp;
    public int curExpMax;
}
