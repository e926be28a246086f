/*
 * Holds a uint level and a byte status, which is limited to 0–255.
 */
namespace SanGuo.Protocol
{
    public class NGTGift
    {
        public uint level;
        public byte status;
    }
}
