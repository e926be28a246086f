/*
 * A battle action whose Parse takes a buff effect and builds nothing.
 */
using SanGuo.Battle;
using UnityEngine;
using Battle;

public class BattleSkillAction : BattleAction
{
    public BattleSkillAction()
    {
    }

    public void Parse(BuffEffect buffEffect)
    {
    }
}
