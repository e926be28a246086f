/*
 * Holds type, chapterID and sceneID as unsigned integers.
 */
namespace SanGuo.Protocol
{
    public class NGReqCarbonBattleGround
    {
        public uint type;
        public uint chapterID;
        public uint sceneID;
    }
}
