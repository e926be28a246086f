/*
 * Holds a ushort channel, a text string that starts empty rather than null, and a uint uid.
 */
namespace SanGuo.Protocol
{
    public class GSTReqChat
    {
        public ushort channel;
        public string text = "";
        public uint uid;
    }
}
