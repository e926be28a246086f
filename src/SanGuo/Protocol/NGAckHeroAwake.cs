/*
 * Holds two uint fields, heroID and awakeLv, both zero by default.
 */
namespace SanGuo.Protocol
{
    public class NGAckHeroAwake
    {
        public uint heroID;
        public uint awakeLv;
    }
}
