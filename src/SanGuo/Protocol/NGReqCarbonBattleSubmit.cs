/*
 * Holds type, chapter and scene ids, a buffer starting empty, and a separate ushort buffLen.
 */
namespace SanGuo.Protocol
{
    public class NGReqCarbonBattleSubmit
    {
        public uint type;
        public uint chapterID;
        public uint sceneID;
        public ushort buffLen;
        public byte[] buff = new byte[0];
    }
}
