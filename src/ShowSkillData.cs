/// <summary>
/// A skill as the formation's hero details show it: icon (by tid), name key, kind key
/// (tips), description key (tipsValue) and cost text.
/// </summary>
public class ShowSkillData
{
    public int tid;
    public string icon;
    public string name;
    public string tips;
    public string tipsValue;
    public string consume;
}
