/*
 * Holds two uint fields, anwsid and questionid, both zero until a caller assigns them.
 */
namespace SanGuo.Protocol
{
    public class NGReqSnowAwsQuestion
    {
        public uint anwsid;
        public uint questionid;
    }
}
