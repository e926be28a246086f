/*
 * Holds the same gemID, index and part fields as GemItem, plus a ulong hero.
 */
namespace SanGuo.Protocol
{
    public class NGAckEquipGemUpgrade
    {
        public uint gemID;
        public ulong hero;
        public uint index;
        public uint part;
    }
}
