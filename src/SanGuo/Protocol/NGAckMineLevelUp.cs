/*
 * Holds two uint fields, mineid and endtime, both zero by default.
 */
namespace SanGuo.Protocol
{
    public class NGAckMineLevelUp
    {
        public uint mineid;
        public uint endtime;
    }
}
