/*
 * Holds a single uint mineid, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqMineLevelUp
    {
        public uint mineid;
    }
}
