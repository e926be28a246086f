/// <summary>
/// Skill tree kinds, the gift type of SkillTreeProxy.SendReqRoleSkills: the common tree is 0,
/// what ModuleJumpManager asks for before it opens the same SkillTreeWnd.
/// </summary>
public class SkillTreeTree
{
	public enum SkillType
	{
		SKT_COMMON = 0,
	}
}
