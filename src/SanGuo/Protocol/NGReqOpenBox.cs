/*
 * Holds a single uint unBoxID, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqOpenBox
    {
        public uint unBoxID;
    }
}
