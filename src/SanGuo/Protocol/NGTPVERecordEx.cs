/*
 * The same three uint ids as NGTPVENewRecord, preceded by difficulty.
 */
namespace SanGuo.Protocol
{
    public class NGTPVERecordEx
    {
        public uint difficulty;
        public uint lineID;
        public uint chapterID;
        public uint sceneID;
    }
}
