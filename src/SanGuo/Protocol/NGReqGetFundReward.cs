/*
 * Holds one byte level, so its value can only range from 0 to 255.
 */
namespace SanGuo.Protocol
{
    public class NGReqGetFundReward
    {
        public byte level;
    }
}
