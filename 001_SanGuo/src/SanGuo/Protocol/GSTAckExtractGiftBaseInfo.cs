namespace SanGuo.Protocol
{
    public class GSTAckExtractGiftBaseInfo
    {
        public uint exgiftscore;
        public uint usedcount;
    }
}
