/*
 * A key, a ushort len and bytes; nothing ties len to data.Length.
 */
namespace SanGuo.Protocol
{
    public class ClientWriteCacheDataItem
    {
        public byte[] data = new byte[0];
        public uint key;
        public ushort len;
    }
}
