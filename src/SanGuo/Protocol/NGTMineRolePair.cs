/*
 * Pairs a uint mineId with a uint roleId.
 */
namespace SanGuo.Protocol
{
    public class NGTMineRolePair
    {
        public uint mineId;
        public uint roleId;
    }
}
