/*
 * Holds two uint fields, version and zoneId, both zero until a caller assigns them.
 */
namespace SanGuo.Protocol
{
    public class NGReqNewArenaZoneRanks
    {
        public uint version;
        public uint zoneId;
    }
}
