/*
 * Holds two uint fields, dwHeroID and evolveid, both zero by default.
 */
namespace SanGuo.Protocol
{
    public class NGAckHeroEvolve
    {
        public uint dwHeroID;
        public uint evolveid;
    }
}
