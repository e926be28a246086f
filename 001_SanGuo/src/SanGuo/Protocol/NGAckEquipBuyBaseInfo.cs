namespace SanGuo.Protocol
{
    public class NGAckEquipBuyBaseInfo
    {
        public uint buyTimes;
    }
}
