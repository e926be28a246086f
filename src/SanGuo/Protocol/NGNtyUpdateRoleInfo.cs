/*
 * Pairs an unsigned type with an unsigned value.
 */
namespace SanGuo.Protocol
{
    public class NGNtyUpdateRoleInfo
    {
        public uint type;
        public uint value;
    }
}
