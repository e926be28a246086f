/*
 * Pairs an unsigned cmd with an unsigned uid.
 */
namespace SanGuo.Protocol
{
    public class NGFriendStatusNtf
    {
        public uint cmd;
        public uint uid;
    }
}
