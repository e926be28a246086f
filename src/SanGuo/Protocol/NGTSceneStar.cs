/*
 * A byte count, at most 255, paired with a uint id.
 */
namespace SanGuo.Protocol
{
    public class NGTSceneStar
    {
        public byte count;
        public uint id;
    }
}
