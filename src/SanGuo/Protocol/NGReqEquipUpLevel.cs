/*
 * Holds a ulong hero with two uint fields, part and times, all zero until assigned.
 */
namespace SanGuo.Protocol
{
    public class NGReqEquipUpLevel
    {
        public ulong hero;
        public uint part;
        public uint times;
    }
}
