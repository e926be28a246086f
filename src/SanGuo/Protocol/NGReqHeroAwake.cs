/*
 * Holds a single uint heroID, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqHeroAwake
    {
        public uint heroID;
    }
}
