/*
 * Pairs a slotid with an IdCount that is created with the object.
 */
namespace SanGuo.Protocol
{
    public class TExtGiftRwd
    {
        public IdCount ic = new IdCount();
        public uint slotid;
    }
}
