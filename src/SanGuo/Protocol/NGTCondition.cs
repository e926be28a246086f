/*
 * Holds three uint fields: lmin, lmax and battle_power, all zero until assigned.
 */
namespace SanGuo.Protocol
{
    public class NGTCondition
    {
        public uint lmin;
        public uint lmax;
        public uint battle_power;
    }
}
