/*
 * Holds a single uint unCurLottery, which stays zero until a caller assigns a value.
 */
namespace SanGuo.Protocol
{
    public class NGReqRequestLottery
    {
        public uint unCurLottery;
    }
}
