/*
 * Holds three uint fields: heroId, officeid and type, all zero until assigned.
 */
namespace SanGuo.Protocol
{
    public class NGReqOfficialPosition
    {
        public uint heroId;
        public uint officeid;
        public uint type;
    }
}
