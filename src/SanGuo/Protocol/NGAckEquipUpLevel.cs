/*
 * Holds a ulong hero with uint part and times fields.
 */
namespace SanGuo.Protocol
{
    public class NGAckEquipUpLevel
    {
        public ulong hero;
        public uint part;
        public uint times;
    }
}
