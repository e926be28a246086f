/*
 * Pairs a uint roleId with a ushort titleId, with no behaviour.
 */
namespace SanGuo.Protocol
{
    public class RoleTitle
    {
        public uint roleId;
        public ushort titleId;
    }
}
