/*
 * Holds chapterID and sceneID as uint, plus a ushort count limited to 0–65535.
 */
namespace SanGuo.Protocol
{
    public class NGReqPVESweep
    {
        public uint chapterID;
        public ushort count;
        public uint sceneID;
    }
}
