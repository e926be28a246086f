/*
 * Holds a single uint questionid, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqSnowStartQuestion
    {
        public uint questionid;
    }
}
