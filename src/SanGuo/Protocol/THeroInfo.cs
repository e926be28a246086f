/*
 * Short hero summary: tid, level, evolveid, awakeLv and armsLv.
 */
namespace SanGuo.Protocol
{
    public class THeroInfo
    {
        public uint tid;
        public ushort level;
        public uint evolveid;
        public uint awakeLv;
        public uint armsLv;
    }
}
