/*
 * Holds four uint fields: officeid, officelv, prestigelv and prestigeexp.
 */
namespace SanGuo.Protocol
{
    public class NGAckOfficeOpen
    {
        public uint officeid;
        public uint officelv;
        public uint prestigelv;
        public uint prestigeexp;
    }
}
