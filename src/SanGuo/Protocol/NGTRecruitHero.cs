/*
 * tid and count are uint, while status and type are single bytes.
 */
namespace SanGuo.Protocol
{
    public class NGTRecruitHero
    {
        public uint tid;
        public byte status;
        public uint count;
        public byte type;
    }
}
