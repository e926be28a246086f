/*
 * An entry with id and status, plus an IdCount built along with it.
 */
namespace SanGuo.Protocol
{
    public class TExtractGiftItem
    {
        public IdCount ic = new IdCount();
        public uint id;
        public uint status;
    }
}
