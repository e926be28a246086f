/*
 * Declares the next-action kinds and a trigger contract whose CheckCondition tests a TriggerType
 * and whose Run executes it.
 */
namespace Battle
{
    public enum NextActionType
    {
        kNextActionType_Action = 0,
        kNextActionType_WaitSkill,
        kNextActionType_OneFightEnd,
        kNextActionType_AllFightEnd,
        kNull,
    };

    public enum TriggerType
    {
        None = 0,
        Auto,
        Skill0,
        Skill1,
        Speed2,
        Speed3,
        /// <summary>
        /// Max is implicitly 6.
        /// </summary>
        Max,
    };

    public interface ITrigger
    {
        bool CheckCondition(TriggerType type);

        // 不调用CheckCondition，保证匹配执行
        void Run(TriggerType type);
    };
}
