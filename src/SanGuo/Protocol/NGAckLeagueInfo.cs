/*
 * Holds two uint fields, donateCoinNum and donateGoldNum, both zero by default.
 */
namespace SanGuo.Protocol
{
    public class NGAckLeagueInfo
    {
        public uint donateCoinNum;
        public uint donateGoldNum;
    }
}
