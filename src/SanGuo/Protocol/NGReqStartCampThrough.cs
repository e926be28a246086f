/*
 * Holds a uint tollgateID plus two byte fields, pos and type, each limited to 0–255.
 */
namespace SanGuo.Protocol
{
    public class NGReqStartCampThrough
    {
        public byte pos;
        public uint tollgateID;
        public byte type;
    }
}
