namespace SanGuo.Protocol
{
    public class NGAckCampActSelfRank
    {
    }
}
