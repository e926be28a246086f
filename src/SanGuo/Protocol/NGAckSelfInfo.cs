/*
 * Holds city id and strong point as bytes, two unsigned countdown values, and a list of STCityInfo
 * that starts empty.
 */
using System.Collections.Generic;

namespace SanGuo.Protocol
{
    public class NGAckSelfInfo
    {
        public byte byCityId;
        public byte byStrongPoint;
        public uint dwCountDown;
        public uint dwUserCountDown;
        public List<STCityInfo> wCity = new List<STCityInfo>();
    }
}
