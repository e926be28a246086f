/*
 * Pairs a roleId with a score as two unsigned integers, with no logic.
 */
namespace SanGuo.Protocol
{
    public class RoleAndScore
    {
        public uint roleId;
        public uint score;
    }
}
