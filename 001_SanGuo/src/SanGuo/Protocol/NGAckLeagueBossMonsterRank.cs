namespace SanGuo.Protocol
{
    public class NGAckLeagueBossMonsterRank
    {
        public uint nType;
    }
}
