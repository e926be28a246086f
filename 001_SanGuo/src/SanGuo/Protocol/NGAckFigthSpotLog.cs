namespace SanGuo.Protocol
{
    public class NGAckFigthSpotLog
    {
    }
}
