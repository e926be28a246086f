namespace SanGuo.Protocol
{
    public class NGAckGetActivityList
    {
        public uint nActType;
    }
}
