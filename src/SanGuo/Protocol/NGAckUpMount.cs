/*
 * Holds a byte position value and an unsigned item id.
 */
namespace SanGuo.Protocol
{
    public class NGAckUpMount
    {
        public byte byPostion;
        public uint dwItemId;
    }
}
