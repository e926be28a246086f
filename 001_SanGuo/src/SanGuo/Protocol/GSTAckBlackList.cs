namespace SanGuo.Protocol
{
    public class GSTAckBlackList
    {
    }
}
