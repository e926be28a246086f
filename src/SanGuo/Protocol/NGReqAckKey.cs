/*
 * Carries one unsigned key value.
 */
namespace SanGuo.Protocol
{
    public class NGReqAckKey
    {
        public uint key;
    }
}
