namespace SanGuo.Protocol
{
    public class NGAckLeagueStore
    {
    }
}
