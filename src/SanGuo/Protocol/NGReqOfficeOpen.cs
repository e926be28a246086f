/*
 * Holds two uint fields, officeid and officelv, both zero until a caller assigns them.
 */
namespace SanGuo.Protocol
{
    public class NGReqOfficeOpen
    {
        public uint officeid;
        public uint officelv;
    }
}
