/*
 * Carries one uid as an unsigned integer.
 */
namespace SanGuo.Protocol
{
    public class NGFriendDeleteNtf
    {
        public uint uid;
    }
}
