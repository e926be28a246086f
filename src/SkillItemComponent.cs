using UnityEngine;
using SanGuo.DB;

/// <summary>
/// A skill tree entry as the skill tree shows it.
/// </summary>
public class SkillItemComponent : MonoBehaviour
{
    /// <summary>
    /// The skill a role skill stands at: SkillId[level - 1] of its tree entry once learned, the
    /// first skill while it is at level 0, the last once the level passes the list.
    /// </summary>
    public static CurrentSkillData HandleInfo(SkillTreeProxy.RoleSkill role)
    {
        CurrentSkillData data = new CurrentSkillData();
        if (role == null || role.skilltree == null || role.skilltree.SkillId.Count == 0)
        {
            return data;
        }
        int index = Mathf.Clamp(role.level - 1, 0, role.skilltree.SkillId.Count - 1);
        data.curskill = DBStore.instance.getSkill(role.skilltree.SkillId[index]);
        return data;
    }
}
