/*
 * Holds two LFAttackForm objects built with the instance, two uint ids and a bool win.
 */
namespace SanGuo.Protocol
{
    public class NGAckLFFightTarget
    {
        public LFAttackForm attacker = new LFAttackForm();
        public LFAttackForm defender = new LFAttackForm();
        public uint dwTargetCopyId;
        public uint dwTargetUserId;
        public bool win;
    }
}
