namespace SanGuo.Protocol
{
    public class GSTAckMineInfo
    {
        public uint be_rob_time;
        public uint freeUpLvtime;
    }
}
