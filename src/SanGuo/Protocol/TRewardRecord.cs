/*
 * Pairs a day held as one byte with an unsigned status.
 */
namespace SanGuo.Protocol
{
    public class TRewardRecord
    {
        public byte day;
        public uint status;
    }
}
