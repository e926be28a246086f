/*
 * Holds a single uint module, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqLeaveModule
    {
        public uint module;
    }
}
