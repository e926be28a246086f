/*
 * Holds shareOpen and shareStatus as two unsigned integers.
 */
namespace SanGuo.Protocol
{
    public class NGAckShareInfo
    {
        public uint shareOpen;
        public uint shareStatus;
    }
}
