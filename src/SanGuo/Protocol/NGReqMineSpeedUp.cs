/*
 * Holds two uint fields, mineid and type, both zero until a caller assigns them.
 */
namespace SanGuo.Protocol
{
    public class NGReqMineSpeedUp
    {
        public uint mineid;
        public uint type;
    }
}
