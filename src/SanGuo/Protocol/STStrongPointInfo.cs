/*
 * Mixes a byte id, two uints and a string preset to empty.
 */
namespace SanGuo.Protocol
{
    public class STStrongPointInfo
    {
        public byte byPointID;
        public uint dwDefendLegueId;
        public string wLeague = "";
        public uint dwDefendNum;
    }
}
