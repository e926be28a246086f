/*
 * Six separate unsigned ids, id1 to id6, rather than a list.
 */
namespace SanGuo.Protocol
{
    public class EmbattleHeros
    {
        public uint id1;
        public uint id2;
        public uint id3;
        public uint id4;
        public uint id5;
        public uint id6;
    }
}
