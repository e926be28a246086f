/*
 * Holds a name string that starts empty and a uint uid.
 */
namespace SanGuo.Protocol
{
    public class NGTFriendIDName
    {
        public string name = "";
        public uint uid;
    }
}
