/*
 * Carries one unsigned times value.
 */
namespace SanGuo.Protocol
{
    public class NGReqAckPayFighttimes
    {
        public uint times;
    }
}
