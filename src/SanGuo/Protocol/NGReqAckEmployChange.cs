/*
 * Carries one unsigned uid.
 */
namespace SanGuo.Protocol
{
    public class NGReqAckEmployChange
    {
        public uint uid;
    }
}
