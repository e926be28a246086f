/*
 * Holds one byte pointid, so its value can only range from 0 to 255.
 */
namespace SanGuo.Protocol
{
    public class NGReqReportGuildPoint
    {
        public byte pointid;
    }
}
