/*
 * One relic slot by relicsSlotID with its level and curexp.
 */
namespace SanGuo.Protocol
{
    public class TRelicsSub
    {
        public uint relicsSlotID;
        public uint level;
        public uint curexp;
    }
}
