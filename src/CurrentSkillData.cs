using SanGuo.DB;

/// <summary>
/// The skill that a skill tree entry stands at.
/// </summary>
public class CurrentSkillData
{
    public Skill curskill;
}
