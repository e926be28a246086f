/*
 * Holds a uint id, a byte and a uint; all start at zero.
 */
namespace SanGuo.Protocol
{
    public class SFashionHas
    {
        public uint dwFashionId;
        public byte byForeverFlag;
        public uint dwTimeRemain;
    }
}
