/*
 * Holds one byte nOpType, so its value can only range from 0 to 255.
 */
namespace SanGuo.Protocol
{
    public class NGReqUpLeagueFlag
    {
        public byte nOpType;
    }
}
