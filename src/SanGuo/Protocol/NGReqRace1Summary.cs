/*
 * Holds a single uint index, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqRace1Summary
    {
        public uint index;
    }
}
