/*
 * Carries one tid as an unsigned integer.
 */
namespace SanGuo.Protocol
{
    public class NGAckUnMount
    {
        public uint tid;
    }
}
