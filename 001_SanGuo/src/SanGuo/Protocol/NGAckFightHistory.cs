namespace SanGuo.Protocol
{
    public class NGAckFightHistory
    {
    }
}
