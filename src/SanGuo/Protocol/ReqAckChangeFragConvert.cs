/*
 * Carries two unsigned integers, fragmentID and count, both defaulting to zero.
 */
namespace SanGuo.Protocol
{
    public class ReqAckChangeFragConvert
    {
        public uint fragmentID;
        public uint count;
    }
}
