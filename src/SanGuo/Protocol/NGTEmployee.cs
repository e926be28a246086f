/*
 * Holds two uint fields, fighttimes and uid, both zero until a caller assigns them.
 */
namespace SanGuo.Protocol
{
    public class NGTEmployee
    {
        public uint fighttimes;
        public uint uid;
    }
}
