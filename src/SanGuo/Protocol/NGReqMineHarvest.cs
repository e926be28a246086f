/*
 * Holds a single uint mineid, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqMineHarvest
    {
        public uint mineid;
    }
}
