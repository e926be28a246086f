/*
 * Holds a single uint unPveID, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqFightLeaguePve
    {
        public uint unPveID;
    }
}
