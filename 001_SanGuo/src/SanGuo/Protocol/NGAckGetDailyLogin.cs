namespace SanGuo.Protocol
{
    public class NGAckGetDailyLogin
    {
        public ushort logindays;
        public byte type;
    }
}
