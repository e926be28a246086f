namespace SanGuo.Protocol
{
    public class GSTAckRouletteBaseInfo
    {
    }
}
