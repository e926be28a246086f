/*
 * Three uint fields: gotToday, leftDay and taskID, all zero initially.
 */
namespace SanGuo.Protocol
{
    public class NGTVIPCardInfo
    {
        public uint gotToday;
        public uint leftDay;
        public uint taskID;
    }
}
