namespace SanGuo.Protocol
{
    public class GSTAckMatchMineCampRes
    {
        public uint campid;
        public uint lessnum;
        public string name = "";
    }
}
