/*
 * Holds a ulong heroID, a byte pos and a uint uid.
 */
namespace SanGuo.Protocol
{
    public class MsgEmployForm
    {
        public ulong heroID;
        public byte pos;
        public uint uid;
    }
}
