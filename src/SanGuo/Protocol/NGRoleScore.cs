/*
 * Holds two uint fields, roleId and score, both zero until a caller assigns them.
 */
namespace SanGuo.Protocol
{
    public class NGRoleScore
    {
        public uint roleId;
        public uint score;
    }
}
