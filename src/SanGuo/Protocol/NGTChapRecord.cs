/*
 * Holds three uint fields: chapterID, plot and sceneID, all zero until assigned.
 */
namespace SanGuo.Protocol
{
    public class NGTChapRecord
    {
        public uint chapterID;
        public uint plot;
        public uint sceneID;
    }
}
