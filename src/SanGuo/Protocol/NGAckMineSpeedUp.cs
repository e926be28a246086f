/*
 * Holds two uint fields, mineid and speedtime, both zero by default.
 */
namespace SanGuo.Protocol
{
    public class NGAckMineSpeedUp
    {
        public uint mineid;
        public uint speedtime;
    }
}
