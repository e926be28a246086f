/*
 * Holds chapterID, id, sceneID and type as four unsigned integers.
 */
namespace SanGuo.Protocol
{
    public class NGReqBattlePVE
    {
        public uint chapterID;
        public uint id;
        public uint sceneID;
        public uint type;
    }
}
