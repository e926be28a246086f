/*
 * Pack entry: an item tid and its count, both unsigned.
 */
namespace SanGuo.Protocol
{
    public class TPackItem
    {
        public uint tid;
        public uint count;
    }
}
