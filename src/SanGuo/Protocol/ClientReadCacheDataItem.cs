/*
 * Holds one byte array, which starts empty rather than null.
 */
namespace SanGuo.Protocol
{
    public class ClientReadCacheDataItem
    {
        public byte[] data = new byte[0];
    }
}
