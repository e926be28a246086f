/*
 * Holds a ushort remainFightCount plus uint score and winNum fields.
 */
namespace SanGuo.Protocol
{
    public class NGAckCampFightSelf
    {
        public ushort remainFightCount;
        public uint score;
        public uint winNum;
    }
}
