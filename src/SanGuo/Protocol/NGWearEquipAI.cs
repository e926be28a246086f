/*
 * A ulong equipid paired with a uint pos.
 */
namespace SanGuo.Protocol
{
    public class NGWearEquipAI
    {
        public ulong equipid;
        public uint pos;
    }
}
