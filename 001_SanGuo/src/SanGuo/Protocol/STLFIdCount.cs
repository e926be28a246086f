namespace SanGuo.Protocol
{
    public class STLFIdCount
    {
    }
}
