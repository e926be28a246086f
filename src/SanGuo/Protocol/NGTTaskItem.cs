/*
 * uint taskID and subType, a ushort count and a byte status.
 */
namespace SanGuo.Protocol
{
    public class NGTTaskItem
    {
        public uint taskID;
        public uint subType;
        public ushort count;
        public byte status;
    }
}
