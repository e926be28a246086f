/*
 * Holds six uint fields, silverRemainTimes through freeDiamSeconds, and a single byte,
 * diaFirstFree.
 */
namespace SanGuo.Protocol
{
    public class NGAckMagicalBoxInfo
    {
        public uint silverRemainTimes;
        public uint diamRemainTimes;
        public uint silverOneToal;
        public uint silverTenToal;
        public uint freeSilverSeconds;
        public uint freeDiamSeconds;
        public byte diaFirstFree;
    }
}
