/*
 * Holds three uint fields: boxid, boxindex and count, all zero until assigned.
 */
namespace SanGuo.Protocol
{
    public class NGReqOpenBoxN
    {
        public uint boxid;
        public uint boxindex;
        public uint count;
    }
}
