/*
 * Plain data holder for one actor's HP change: the starting, absorb and maximum HP, the hurt
 * amount with hurt, crit and parry flags, and the fields for queued display.
 */
namespace Battle
{
    public class ChangeHpParam
    {
        public int actorId;

        public int originHp;

        /// <summary>
        ///  表现上需要增加的吸收血量，而不是实际增加的
        /// </summary>
        public int deltaAbsorbHP;

        public int absorbHP;

        public int maxHp;

        public int hurtVal;

        public bool isHurt;

        public bool isCrit;

        public bool isParry;

        /// <summary>
        /// 表现时需要排队
        /// </summary>
        public bool isQueuedShow;
        public int queueId;                             // 必须和主event的pid相同
        public int queuePriority;                       // 0表示hp优先，1表示hp后加{暔圎，5s超时}
        public bool isMultiAtk;
    }
}
