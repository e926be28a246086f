/*
 * Holds a single uint createTime, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGSetGetCreateRoleTime
    {
        public uint createTime;
    }
}
