/*
 * Holds three uint fields: type, officeid and heroId.
 */
namespace SanGuo.Protocol
{
    public class NGAckOfficialPosition
    {
        public uint type;
        public uint officeid;
        public uint heroId;
    }
}
