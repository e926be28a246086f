/// <summary>
/// What the skill tip shows: the skill's icon (by tid), name, kind, description key and cost.
/// </summary>
public class SkillTip
{
    public int tid;
    public string icon;
    public string name;
    public string type;
    public string tip;
    public string consume;
}
