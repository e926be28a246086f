/*
 * Holds an allInfo string that starts out empty rather than null.
 */
namespace SanGuo.Protocol
{
    public class NGReqReportDeviceInfo
    {
        public string allInfo = "";
    }
}
