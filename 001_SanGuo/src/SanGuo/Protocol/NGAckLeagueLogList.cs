namespace SanGuo.Protocol
{
    public class NGAckLeagueLogList
    {
        public uint version;
    }
}
