/*
 * Holds a single uint unPveID, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqOpenLeaguePve
    {
        public uint unPveID;
    }
}
