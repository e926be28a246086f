/*
 * One activity entry: activeID, state, start and end times, name and description strings that
 * start empty, passday and timetag bytes, timesec, openhour and closehour.
 */
namespace SanGuo.Protocol
{
    public class TopActive
    {
        public uint activeID;
        public uint state;
        public uint startTime;
        public uint endTime;
        public string strenName = "";
        public string strdes = "";
        public byte passday;
        public byte timetag;
        public uint timesec;
        public uint openhour;
        public uint closehour;
    }
}
