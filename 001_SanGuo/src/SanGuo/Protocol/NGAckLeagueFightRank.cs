namespace SanGuo.Protocol
{
    public class NGAckLeagueFightRank
    {
        public byte byType;
        public uint dwMaxPage;
        public uint dwPage;
    }
}
