/*
 * Holds one uint zoneId, which stays zero unless assigned.
 */
namespace SanGuo.Protocol
{
    public class NGAckCampMineJoin
    {
        public uint zoneId;
    }
}
