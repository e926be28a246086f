/*
 * Holds two byte fields, status and cdkystatus, both zero by default.
 */
namespace SanGuo.Protocol
{
    public class NGAckPayOpen
    {
        public byte status;
        public byte cdkystatus;
    }
}
