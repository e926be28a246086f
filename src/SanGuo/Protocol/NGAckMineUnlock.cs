/*
 * Holds two uint fields, mineid and harvesttime, both zero by default.
 */
namespace SanGuo.Protocol
{
    public class NGAckMineUnlock
    {
        public uint mineid;
        public uint harvesttime;
    }
}
