/*
 * Holds the byte fields award and store plus a uint dwOpenCountDown.
 */
namespace SanGuo.Protocol
{
    public class NGAckHasAward
    {
        public byte award;
        public byte store;
        public uint dwOpenCountDown;
    }
}
