namespace SanGuo.Protocol
{
    public class GSTAckRouletteLog
    {
    }
}
