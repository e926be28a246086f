/*
 * Holds a byte costType with unsigned rank and userID.
 */
namespace SanGuo.Protocol
{
    public class NGReqArenaBattle
    {
        public byte costType;
        public uint rank;
        public uint userID;
    }
}
