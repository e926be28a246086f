/*
 * Pairs a uint slot with an IdCount created non-null.
 */
namespace SanGuo.Protocol
{
    public class PIDCOUNT
    {
        public uint slot;
        public IdCount ic = new IdCount();
    }
}
