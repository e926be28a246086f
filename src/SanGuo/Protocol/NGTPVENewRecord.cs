/*
 * Holds three uint ids: lineID, chapterID and sceneID.
 */
namespace SanGuo.Protocol
{
    public class NGTPVENewRecord
    {
        public uint lineID;
        public uint chapterID;
        public uint sceneID;
    }
}
